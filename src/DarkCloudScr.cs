/*
 * A trigger that, when the menu's DarkSphere count is 0, spawns prebaf near the Summon point and
 * removes itself; earlier touches do nothing.
 */
using UnityEngine;

public class DarkCloudScr : MonoBehaviour {
	public GameObject prebaf;
	public float SummonX;
	public float SummonY;
	public float SummonZ;
	public int numEnemies;
	public float RandomRangeX;
	public float RandomRangeY;
	public float RandomRangeZ;

	void Start () {
	}

	void Update () {
	}

	void OnTriggerEnter(Collider other) {
		if(GameObject.Find ("Forever").transform.GetComponent<MainMenyScr> ().DarkSphere == 0) {		//ЕСЛИ КОЛИЧЕСТВО ТЕМНИХ СФЕР = 0 ТО 
			// Each axis adds a random offset between 0 and its RandomRange.
			Instantiate(prebaf, new Vector3(SummonX + Random.Range(0f, RandomRangeX), SummonY + Random.Range(0f, RandomRangeY), SummonZ + Random.Range(0f, RandomRangeZ)), transform.rotation);
			Destroy(gameObject);	//ПОЯВЛЕНИЕ ЭЛИТЫКА И УНИЧТОЖИТЬ ОБЪЕКТ
		}
	}
}
