using UnityEngine;

public class DagameWhenTouch : MonoBehaviour {
	/// <summary>
	/// 512 is the mask for layer 9. After inversion it is compared to a layer index, so the two
	/// values almost never match.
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
		if (CH && other.gameObject.layer != layerMask) {	//ПРИ НАЛИЧИй ХАРАКТЕРИСТИКИ ПЕРСОНАЖА И ЕСЛИ ЭТО НЕ ИГНОРИРУЕМЫЙ СЛОЙ
			// Any touch with the player is lethal, and Control clamps HP to 0.
			CH.HitPoint -= 5000;	//СМЕРТЕЛЬНЫЙ УРОН
		}
	}
}
