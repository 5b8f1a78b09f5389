using UnityEngine;

public class TimeForDestroy : MonoBehaviour {
	/// <summary>
	/// Lifetime in seconds, not ticks.
	/// </summary>
	public int Timer = 5;

	void Start () {
		Destroy(gameObject, Timer);		//УНИЧТОЖИТЬ УКАЗАННЫЙ ОБЪЕКТ ЧЕРЕЗ УКАЗАННОЕ ВРЕМЯ
	}

	void Update () {
	}
}
