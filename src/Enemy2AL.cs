/*
 * Slowly turns toward Character and fires prebaf 40 units ahead at tick 30, then every 530 ticks.
 */
using UnityEngine;

public class Enemy2AL : MonoBehaviour {
	private float Timer;
	private float Timer2;
	public GameObject prebaf;
	public GameObject AnDestroy;

	void Start () {
	}

	void FixedUpdate() {
		// Factor 0.001 closes about 0.1% of the remaining angle each tick.
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation(GameObject.Find ("Character").transform.position - transform.position), 0.001f);	//ПОВОРОТ К ИГРОКУ
		Timer++;
		if(Timer == 30f) {	//ПРИ ТИКЕ СОЗДАТЬ ВИЗУАЛЬНЫЙ СНАРЯД
			Instantiate (prebaf, transform.position + transform.forward * 40f, transform.rotation);
			Timer = -500;	//ЗАДЕРЖКА
		}
	}
}
