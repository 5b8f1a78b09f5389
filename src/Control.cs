using UnityEngine;

/// <summary>
/// Player controller. Reads saved bonuses once at start, then handles movement, gravity flip,
/// shooting and the damage, heal and death overlays.
/// </summary>
public class Control : MonoBehaviour {
	private CharacterController controller;
	public float speed = 5.0f;
	private Vector3 moveDirection = Vector3.zero;
	private float mx,my;
	public GameObject prebaf;
	public GameObject prebaf2;
	public GameObject prebaf3;
	public Texture2D pricel;
	private float InversMode;
	public int InversModeTrigger;
	public int HitPoint;
	public Texture2D DamageGraphic;
	public Texture2D HealGraphic;
	private int DmgTimer;
	private int DmgTimerEffect;
	private int HealTimerEffect;
	private int LastDmg;
	private int DeathTimer;
	public float MousSense = 1f;
	private int FireShootCD;
	private int IceShootCD;
	public int ATKSPEEDUP;
	public int FIREDMGDUP;
	public int APOCALIPSISOPEN;
	public int GRAVITYCHANGE;
	private int CanChangeGravity;

	void Start() {
		Cursor.visible = false;
		controller = GetComponent<CharacterController>();

		// Needs the persistent "Forever" object from the menu scene; started without it, this
		// lookup throws.
		MainMenyScr MMS =  GameObject.Find ("Forever").transform.GetComponent<MainMenyScr> ();
		MousSense = MainMenyScr.SenseSliderValue;
		HitPoint = 50;

		// Each slot of the 100-slot save holds a bonus type, so two slots of type 2 give
		// ATKSPEEDUP 10.
		for (int i = 0; i < 100; i++) {		//ЗАПОЛНЕНИЕ ВСЕХ ПАРАМЕТРОВ БОНУСАМИ

			if(MMS.knight.Bonus[i] == 1)		//ДОБАВЛЕНИЕ ХП
				HitPoint += 10;
			if(MMS.knight.Bonus[i] == 2)		//СКОРОСТЬ АТАКИ
				ATKSPEEDUP += 5;
			if(MMS.knight.Bonus[i] == 3)		//БОНУС ОГНЕННОМУ УРОНУ
				FIREDMGDUP += 10;
			// The special projectile is granted only in normal levels, so firing it cannot chain
			// from inside a dark variant.
			if (MMS.knight.Bonus[i] == 4 && MainMenyScr.AltLevel == 0)	//АПОКАЛИПСИС СНАРЯД
				APOCALIPSISOPEN = 1;
			if(MMS.knight.Bonus[i] == 5)		//ИЗМЕНЕНИЕ ГРАВИТАЦИИ
				GRAVITYCHANGE = 1;
			if(MMS.knight.Bonus[i] == 6)		//СКОРОСТЬ ПЕРЕДВИЖЕНИЯ
				speed++;
		}
		// The starting HP is the first sample, so a level start shows no heal overlay.
		LastDmg = HitPoint;
	}

	void Update () {
		// Clamping to zero keeps the HP display from going negative, and DeathTimer counts up
		// every frame from here on.
		if (HitPoint <= 0) {	//СМЕРТЕЛЬНЫЙ УРОН
			HitPoint = 0;
			DeathTimer++;
		}
		if (DeathTimer == 0) {		//ПРОВЕРКА НА НЕ МЕРТВ
			// Ground check is a 0.8 unit ray straight down in local space, so it also follows the
			// body when gravity is flipped.
			if(Physics.Raycast(transform.position, transform.TransformDirection(Vector3.down), 0.8f)) {	//ПРОВЕРКА НА ЗЕМЛЯ
				moveDirection.y = 0;
				// Touching the ground rearms the flip. The value 60 marks it as ready and any
				// lower value counts down to zero.
				if(CanChangeGravity <= 0)
					CanChangeGravity = 60;

				if(Input.GetKey(KeyCode.Space))
					moveDirection.y = 9f;
			}
			if(GRAVITYCHANGE == 1) {
				if(CanChangeGravity == 60) {
					if(Input.GetKeyDown(KeyCode.Q)) {
						// Setting 59 starts the countdown at once, so Q cannot flip again until
						// ground contact restores 60.
						CanChangeGravity = 59;

						if(InversModeTrigger != 0)
							InversModeTrigger = 0;
						else
							InversModeTrigger = 1;
					} 
				} else {
					CanChangeGravity--;
				}
			}
			if(APOCALIPSISOPEN == 1) {		//СРАБАТЫВАНИЕ АПОКАЛИПСИС СНАРЯДА
				if(Input.GetKeyDown(KeyCode.R)) {		//ПРИ НАЖАТИИ КЛАВИШИ
					APOCALIPSISOPEN = 0;
					Instantiate(prebaf2, GameObject.Find("MainCamera").transform.position + GameObject.Find("MainCamera").transform.forward / 4f, GameObject.Find("MainCamera").transform.rotation);
				}
			}
		}

		// Mouse deltas are per frame, so they are summed here and applied at the next tick.
		// When fully inverted, (1 - 2*InversMode) is -1, so horizontal look and pitch mirror to
		// match the upside-down view.
		mx +=  Input.GetAxis ("Mouse X") * (1f - InversMode*2) * MousSense;		//ПОЛУЧЕНИЕ ДОП. ВВОДА С МЫШИ (ТОЛЬКО КУАТЕРНИОН)
		// Pitch is clamped to [-90, 90] so the camera cannot roll over the top.
		if(my <= 90 && my >= -90)
			my +=  -Input.GetAxis ("Mouse Y") * MousSense;
		if (my < -90)
			my = -90;
		if (my > 90)
			my = 90;
	}

	void FixedUpdate() {
		if (DeathTimer == 0) {		//ПРОВЕРКА НА НЕ МЕРТВ
			// Cooldowns are counted in physics ticks and go negative while idle, which still
			// counts as ready.
			FireShootCD--;
			IceShootCD--;
			if (FireShootCD <= 0 && Input.GetAxis ("Fire1") == 1 ) {	//ПРИ КЛИКНУТОМ ОГНЕВОМ ШАРЕ
				// With ATKSPEEDUP 10, fire waits 50 ticks and ice waits 180 - 20 = 160. At
				// ATKSPEEDUP 60 or more the fire cooldown reaches zero or below.
				FireShootCD = 60 - ATKSPEEDUP;
				Instantiate(prebaf, GameObject.Find("MainCamera").transform.position + GameObject.Find("MainCamera").transform.forward / 4f, GameObject.Find("MainCamera").transform.rotation);
			}
			if (IceShootCD <= 0 && Input.GetAxis ("Fire2") == 1 ) {		//ПРИ КЛИКНУТОЙ ЛЕДЯНОЙ СНАРЯДе
				IceShootCD = 180 - ATKSPEEDUP*2;
				Instantiate(prebaf3, GameObject.Find("MainCamera").transform.position + GameObject.Find("MainCamera").transform.forward / 4f, GameObject.Find("MainCamera").transform.rotation);
			}
		}
		DmgTimer++;		//ЭФФЕКТЫ
		DmgTimerEffect--;
		HealTimerEffect--;
		// HP is sampled every 10 ticks, and any drop or rise since the last sample shows a 5-tick
		// red or green overlay.
		if(DmgTimer == 10) {		
			if(LastDmg > HitPoint) {
				LastDmg = HitPoint;
				DmgTimerEffect = 5;
			}
			if(LastDmg < HitPoint) {
				LastDmg = HitPoint;
				HealTimerEffect = 5;
			}
			DmgTimer = 0;
		}
		// InversMode moves by 0.05 per tick toward 0 or 1, so a flip blends over about 20 ticks.
		// Vertical speed is zeroed while it blends.
		if (InversModeTrigger == 0 && InversMode > 0f) {	//ЕСЛИ ИНВЕРС
			moveDirection.y = 0;
			InversMode -= 0.05f;
		}
		if (InversModeTrigger == 1 && InversMode < 1f) {	//ЕСЛИ НЕ ИНВЕРС
			moveDirection.y = 0;
			InversMode += 0.05f;
		}

		Debug.DrawRay(GameObject.Find("MainCamera").transform.position, GameObject.Find("MainCamera").transform.forward * 10f);

		float nx = Input.GetAxis("Horizontal");			//ВВОД С КЛАВЫ
		float ny = Input.GetAxis("Vertical");

		if (DeathTimer > 0) {	//ПРИ СМЕРТИ
			nx = 0;
			ny = 0;
			mx = 0;
			my = 0;
		}
		// DeathTimer counts frames and may pass 60 between ticks, so the first tick at 60 or more
		// while the cursor is still hidden switches the menu to its Game Over panel (ESCOPEN 2).
		if (DeathTimer >= 60 && !Cursor.visible) {		//ПРИ ЗАВЕРШЕНИИ АНИМАЦИИ СМЕРТИ ВКЛЮЧИТЬ МЕНЮ ПРОИГРЫША
			GameObject.Find ("Forever").transform.GetComponent<MainMenyScr> ().ESCOPEN = 2;
			Cursor.visible = true;
		}

		transform.eulerAngles =  new Vector3(0, mx, InversMode*180);	//ОБРАБОТКА ДОП.ВВОДА С МЫШИ + ИНВЕРС
		GameObject.Find("MainCamera").transform.eulerAngles = new Vector3(my*(1f - InversMode*2), transform.eulerAngles.y, InversMode*180);

		// Gravity adds -0.25 per tick, and fall speed is capped at -20.
		if(moveDirection.y > -20f)		//ГРАВИТАЦИЯ
			moveDirection.y -= 0.25f;

		// The move is made in local space, so a flipped body falls toward its own down.
		Vector3 movement = transform.TransformDirection(new Vector3(nx * speed * Time.deltaTime, moveDirection.y * Time.deltaTime, ny * speed * Time.deltaTime));
		controller.Move(movement);	//ДОБАВЛЕНИЕ ВВОДА ПЕРСОНАЖУ + ИНВЕРС
	}

	void OnControllerColliderHit(ControllerColliderHit hit) {
	}

	public void OnGUI() {
		// The crosshair's top-left corner sits at screen centre.
		GUI.DrawTexture(new Rect(Screen.width/2, Screen.height/2, 3, 3), pricel);
		if (DmgTimerEffect > 0) {	//ЭФФЕКТ УРОНА
			Color oldColor = GUI.color;
			GUI.color = new Color(255f, 0, 0, 0.25f);

			GUI.DrawTexture(new Rect(0, 0, 1900f, 1100f), DamageGraphic);
			GUI.color = oldColor;
		}
		if (HealTimerEffect > 0) {	//ЭФФЕКТ ЛЕЧЕНИЯ
			Color oldColor = GUI.color;
			GUI.color = new Color(0, 255f, 0, 0.25f);

			GUI.DrawTexture(new Rect(0, 0, 1900f, 1100f), HealGraphic);
			GUI.color = oldColor;
		}
		if (DeathTimer > 0) {	//ЭФФЕКТ СМЕРТИ
			Color oldColor = GUI.color;
			GUI.color = new Color(255f, 0, 0, 0.25f);

			GUI.DrawTexture(new Rect(0, 0, 1900f, 1100f), DamageGraphic);
			GUI.color = oldColor;
		}
		GUI.TextField (new Rect (25f, 25f, 100f, 30f), "HP:" + HitPoint.ToString());  }
}
