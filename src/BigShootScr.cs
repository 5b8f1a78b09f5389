/*
 * After 300 fixed ticks, spawns 21 prebaf copies up to 10 units ahead, 20 of them randomly tilted,
 * then destroys itself.
 */
using UnityEngine;

public class BigShootScr : MonoBehaviour {
	private float Timer;
	public GameObject prebaf;

	void Start () {
	
	}

	void FixedUpdate() {
		Timer++;
		// Float Timer grows in whole steps, so it equals 300 once.
		if (Timer == 300f) {	//ПРИ 300 ТИКЕ СОЗДАТЬ НУЖНОЕ ЧИСЛО ОБЪЕКТОВ И УНИЧТОЖИТСЯ
			Instantiate (prebaf, transform.position + transform.forward * Random.Range (0f, 10f), transform.rotation);
			for(int i = 0; i < 20; i++) {
				GameObject NewObject = Instantiate (prebaf, transform.position + transform.forward * Random.Range (0f, 10f), transform.rotation);
				NewObject.transform.eulerAngles = new Vector3(transform.eulerAngles.x + Random.Range (0f, 15f), transform.eulerAngles.y + Random.Range (0f, 15f), transform.eulerAngles.z);
			}
			Destroy (gameObject);
		}
	}
}
