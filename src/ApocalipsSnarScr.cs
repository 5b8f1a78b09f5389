/*
 * Flies forward while slowing each tick, spawns DestroyEffect at tick 100, and on destruction sets
 * LoadAltLevel to 1 so MainMenyScr switches level.
 */
using UnityEngine;

public class ApocalipsSnarScr : MonoBehaviour {
	public GameObject DestroyEffect;
	private int Timer;

	void Start () {
	}

	void FixedUpdate() {
		Timer++;
		transform.TransformDirection(Vector3.forward);
		// Integer Timer/5 lowers speed in steps from 20 to 1.
		if (Timer < 100)
			transform.position += transform.forward * (20-Timer/5)* Time.deltaTime;

		if(Timer == 100)
			Instantiate(DestroyEffect, transform.position, transform.rotation);
	}

	void OnDestroy() {
		GameObject.Find ("Forever").transform.GetComponent<MainMenyScr> ().LoadAltLevel = 1;	//ЗАГРУЗКА СЮЖЕТНОГО УРОВНЯ
	}
}
