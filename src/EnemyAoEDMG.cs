using UnityEngine;

public class EnemyAoEDMG : MonoBehaviour {
	private int DmgTimer;
	private int LiveTimer = 5;
	/// <summary>
	/// 256 is the mask for layer 8. Only colliders on that layer are hit.
	/// </summary>
	private int layerMask = 256;		//ИСКОМЫЙ СЛОЙ

	void Start () {
	}

	void FixedUpdate () {
		// Deals 5 damage every 20 ticks, five times in all, then goes idle. Only the first
		// collider found is checked for Control.
		if(DmgTimer == 0 && LiveTimer != 0) {	//КАЖДУЮ 20 ТИКОВ НАНЕСЕНИЕ УРОНА
			DmgTimer = 20;
			LiveTimer--;
			Collider[] hits = Physics.OverlapSphere(transform.position, 4, layerMask);	//НАХОЖДЕНИЕ ИГРОКА В РАДИУСЕ 4 М И НАНЕСТИ 5 УРОНА
			if (hits.Length > 0) {
				Control CH = hits[0].transform.GetComponent<Control>();
				if (CH) {
					CH.HitPoint -= 5;
				}
			}
		}
		DmgTimer--;
	}
}
