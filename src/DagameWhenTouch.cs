using UnityEngine;

public class DagameWhenTouch : MonoBehaviour {
	/// <summary>
	/// 512 is the mask for layer 9. Inverted, it holds every layer but 9, so layer 9 is ignored.
	/// </summary>
	private int layerMask = 512;

	void Start () {
		layerMask = ~layerMask;		//ПЕРЕВЕРНУТЬ
	}
	
	void Update () {
	}

	void FixedUpdate() {
	}

	void OnTriggerEnter(Collider other) {
		Control CH = other.GetComponent<Control>();
		if (CH && ((1 << other.gameObject.layer) & layerMask) != 0) {	//ПРИ НАЛИЧИй ХАРАКТЕРИСТИКИ ПЕРСОНАЖА И ЕСЛИ ЭТО НЕ ИГНОРИРУЕМЫЙ СЛОЙ
			// Any touch with the player is lethal, and Control clamps HP to 0.
			CH.HitPoint -= 5000;	//СМЕРТЕЛЬНЫЙ УРОН
		}
	}
}
