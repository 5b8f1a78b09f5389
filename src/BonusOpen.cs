using UnityEngine;

/// <summary>
/// Pickup. BonusID is its save slot, and BonusTYPE is the value stored there and the effect it
/// grants.
/// </summary>
public class BonusOpen : MonoBehaviour {
	public int BonusID;		//ИД БОНУСА
	public int BonusTYPE;	//ТИП БОНУСА

	void Start () {
		// A slot that is already set means it was collected earlier, so the pickup is removed when
		// the level loads.
		if (GameObject.Find ("Forever").transform.GetComponent<MainMenyScr> ().knight.Bonus [BonusID] != 0)		//УНИЧТОЖИТЬ БОНУС, 
			Destroy (gameObject);																				//ЕСЛИ УЖЕ ПОЛУЧЕН
	}

	void Update () {
	}

	void OnTriggerEnter(Collider other) {
		// Any trigger collider collects it, not only the player. Types 4 and 5 take effect only
		// from the next level start.
		GameObject.Find ("Forever").transform.GetComponent<MainMenyScr> ().knight.Bonus [BonusID] = BonusTYPE;		//ИЗМЕНИТЬ ИД В ХАРАКТЕРИСТИКИ ПЕРСОНАЖА

		if(BonusTYPE == 1)		//ДОБАВЛЕНИЕ ХП
			GameObject.Find ("Character").transform.GetComponent<Control> ().HitPoint += 10;
		if(BonusTYPE == 2)		//СКОРОСТЬ АТАКИ
			GameObject.Find ("Character").transform.GetComponent<Control> ().ATKSPEEDUP += 5;
		if(BonusTYPE == 3)		//БОНУС ОГНЕННОМУ УРОНУ
			GameObject.Find ("Character").transform.GetComponent<Control> ().FIREDMGDUP += 10;
		if(BonusTYPE == 6)		//СКОРОСТЬ ДВИЖЕНИЯ
			GameObject.Find ("Character").transform.GetComponent<Control> ().speed++;

		Destroy (gameObject);		//УНИЧТОЖИТЬ БОНУС
	}
}
