/*
 * Keeps menu and progress state across scenes. It loads the saved Hero from hero.xml at start and
 * writes it back on each return to the menu and when LoadAltLevel switches to a dark level.
 * SubMainMeny picks the screen: 0 main, 1 level select, 3 in-level quest text. ESCOPEN draws the
 * pause (1) or Game Over (2) panel over that screen. Other scripts drive it through public fields:
 * LoadAltLevel, VictoryTimer and DarkSphere, while knight.Bonus slots 50 to 57 hold unlock flags.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class MainMenyScr : MonoBehaviour {

	public GUISkin MyGuiSkin;
	public GUISkin MyGuiSkin2;
	private int SubMainMeny;
	/// <summary>
	/// Static master volume from 0 to 1, applied in every Update.
	/// </summary>
	public static float hSliderValue = 1f;
	/// <summary>
	/// Static mouse sensitivity from 0.1 to 1.5, which Control copies into MousSense at its Start.
	/// </summary>
	public static float SenseSliderValue = 1f;
	/// <summary>
	/// Replaced by the deserialized save in Start; Control and BonusOpen read and write its Bonus
	/// array.
	/// </summary>
	public Hero knight = new Hero();
	/// <summary>
	/// Sphere count shown as the quest text; DarkCloudScr acts only when it is 0.
	/// </summary>
	public int DarkSphere;
	public int Money;
	/// <summary>
	/// Counts down each fixed tick; reaching 1 ends the level, and "Level Complete" shows while it
	/// is positive.
	/// </summary>
	public int VictoryTimer;
	public Texture2D tex;
	/// <summary>
	/// 0 idle, 1 asks for a switch to a dark level, 2 means the switch happened and the character
	/// pose waits to be restored.
	/// </summary>
	public int LoadAltLevel;
	/// <summary>
	/// Pose of Character taken before the dark level load and reapplied one frame later.
	/// </summary>
	public Vector3 CharCorPosition;
	public Quaternion CharCorRotation;
	/// <summary>
	/// 1, 2 and 4 are normal levels; 11, 12 and 14 are their dark versions.
	/// </summary>
	public int LevelSelected;		//ИД УРОВНЯ
	/// <summary>
	/// Static, 1 inside a dark level; Control grants the bonus-4 projectile only when it is 0.
	/// </summary>
	public static int AltLevel;		//ЛЮБОЙ ТЕМНЫЙ
	/// <summary>
	/// 0 no panel, 1 pause menu, 2 Game Over set by Control; Escape cannot leave 2.
	/// </summary>
	public int ESCOPEN;

	void Start () {
		Application.LoadLevel("MainMeny");
		DontDestroyOnLoad(this);		//НЕ ДАВАТЬ УНИЧТОЖИТЬ ЭТОТ ОБЪКТ

		var serializer = new XmlSerializer(typeof(Hero));		//ЗАГРУЗКА СОХРАНЕНИЯ
		// Throws if hero.xml is absent, which leaves knight as the fresh Hero from its
		// initializer.
		var steam = new StreamReader("hero.xml");
		knight = serializer.Deserialize(steam.BaseStream) as Hero;
		steam.Close();
	}

	void Update () {
		// Escape toggles the pause menu and cursor only inside a level (SubMainMeny 3) and not on
		// Game Over.
		if (Input.GetKeyDown (KeyCode.Escape) && SubMainMeny == 3 && ESCOPEN != 2) {	//ОТКРЫТИЕ ЭСКАПА
			if(ESCOPEN == 1) {
				ESCOPEN = 0;
				Cursor.visible = false;
			}
			else {
				ESCOPEN = 1;
				Cursor.visible = true;
			}
		}
		AudioListener.volume = hSliderValue;		//ИЗМЕНЕНИЕ ЗВУКА ИГРЫ
	
			// This check comes before the 1 branch, so the pose is applied a frame after the load
			// to the new scene's Character; in the reverse order it would land on the old one in
			// the same frame.
			if(LoadAltLevel == 2) {		//ПОСЛЕ ЗАГРУЗКИ СЮЖЕТНОГО УРОВНЯ ИЗМЕНИТЬ ХАРАКТЕРИСТИКИ ПЕРСОНАЖА
				LoadAltLevel = 0;
				GameObject.Find("Character").transform.position = CharCorPosition;
				GameObject.Find("Character").transform.rotation = CharCorRotation;
			}

			if(LoadAltLevel == 1) {		//ЗАГРУЗКА СЮЖЕТНОГО УРОВНЯ
				LoadAltLevel = 2;
				CharCorPosition = GameObject.Find("Character").transform.position;
				CharCorRotation = GameObject.Find("Character").transform.rotation;
				// Flag 57 opens the Dark Levels column in level select.
				knight.Bonus[57] = 50;
					AltLevel = 1;

				// Each branch sets its dark level flag (54, 55 or 56), loads that scene and saves;
				// level 4 leaves DarkSphere unchanged.
				if(LevelSelected == 1) {		//ВЫБОР УРОВНЯ
					DarkSphere = 1;
					knight.Bonus[54] = 50;
					Application.LoadLevel("Mission 1 Alt");
					var serializer = new XmlSerializer(typeof(Hero));
					// A StreamWriter opened with a path replaces the file, so the save holds only
					// the latest state.
					var steam = new StreamWriter("hero.xml");
					serializer.Serialize(steam.BaseStream, knight);
					steam.Close();
				}
				if(LevelSelected == 2) {
					DarkSphere = 0;
					knight.Bonus[55] = 50;
					Application.LoadLevel("Mission 2 Alt");
					var serializer2 = new XmlSerializer(typeof(Hero));
					var steam2 = new StreamWriter("hero.xml");
					serializer2.Serialize(steam2.BaseStream, knight);
					steam2.Close();
				}
				if(LevelSelected == 4) {
					knight.Bonus[56] = 50;
					Application.LoadLevel("Mission 4 Alt");
					var serializer3 = new XmlSerializer(typeof(Hero));
					var steam3 = new StreamWriter("hero.xml");
					serializer3.Serialize(steam3.BaseStream, knight);
					steam3.Close();
				}
			}
	}

	void FixedUpdate () {
		// Runs on every tick, so an unset timer goes negative and stays below 1 until another
		// script sets it positive.
		VictoryTimer --;
		if (VictoryTimer == 1) {	//ЗАКОНЧИЛСЯ ТАЙМЕР, ВОЗВРАТ В МЕНЮ, СОХРАНЕНИЕ ДАННЫХ
			// Finishing a normal level maps it to its dark id (+10) and stores the next unlock: 50
			// opens Level 2, 51 opens Level 3, and 52 and 53 get bonus types 4 and 5, which
			// Control reads as the R projectile and Q gravity flip.
			if(LevelSelected == 1) {
				LevelSelected = 11;
				knight.Bonus[50] = 50;
			}
			if(LevelSelected == 2) {
				LevelSelected = 12;
				knight.Bonus[51] = 50;
			}
			if(LevelSelected == 4) {
				LevelSelected = 14;
				knight.Bonus[52] = 4;
				knight.Bonus[53] = 5;
			}

			Cursor.visible = true;
			SubMainMeny = 0;
			Application.LoadLevel("MainMeny");
			var serializer = new XmlSerializer(typeof(Hero));
			var steam = new StreamWriter("hero.xml");
			serializer.Serialize(steam.BaseStream, knight);
			steam.Close();
		}
	}

	public void OnGUI() {
		if (SubMainMeny == 0) {		//ОБРАБОТКА ИНТЕРФЕЙСА
			GUI.skin = MyGuiSkin;
			GUI.Box (new Rect(Screen.width/2 - 60, Screen.height/2 - 60, 140, 205), "Menu");
			if(GUI.Button (new Rect(Screen.width/2 - 50, Screen.height/2 - 35, 120, 30), "Level Select")) {
				SubMainMeny = 1;
			}
			if(GUI.Button (new Rect(Screen.width/2 - 50, Screen.height/2 + 0, 120, 30), "Exit")) {
				Application.Quit();
			}
			GUI.Label (new Rect (Screen.width / 2 - 45, Screen.height / 2 + 75, 100, 30), "Sound");
			GUI.Label (new Rect (Screen.width / 2 - 45, Screen.height / 2 + 35, 100, 30), "Mouse Sense");
			hSliderValue = GUI.HorizontalSlider (new Rect (Screen.width / 2 - 45, Screen.height / 2 + 95, 100, 30), hSliderValue, 0F, 1F);
			SenseSliderValue = GUI.HorizontalSlider (new Rect (Screen.width / 2 - 45, Screen.height / 2 + 55, 100, 30), SenseSliderValue, 0.1F, 1.5F);
			// Shown once slot 52 holds bonus type 4, that is, after level 3 is finished.
			if(knight.Bonus[52] == 4) {
				GUI.TextField(new Rect(Screen.width/2 - 150, Screen.height/2 - 150, 350, 60), "Now press R in any level and change it. \nNow you can change gravity, just press Q.");
				GUI.TextField(new Rect(Screen.width/2 - 150, Screen.height/2 - 150, 350, 60), "Now press R in any level and change it. \nNow you can change gravity, just press Q.");
			}
		}

		if (SubMainMeny == 1) {		//ОБРАБОТКА ИНТЕРФЕЙСА
			GUI.skin = MyGuiSkin;
			GUI.Box (new Rect(Screen.width/2 - 60, Screen.height/2 - 60, 140, 205), "Levels");
			if(GUI.Button (new Rect(Screen.width/2 - 50, Screen.height/2 - 35, 120, 30), "Level 1")) {
				DarkSphere = 3;
				SubMainMeny = 3;
				LevelSelected = 1;
				AltLevel = 0;
				Application.LoadLevel("Mission 1");
			}
			// && short-circuits, so a locked level's button is never drawn.
			if(knight.Bonus[50] == 50 && GUI.Button (new Rect(Screen.width/2 - 50, Screen.height/2 - 35 + 30, 120, 30), "Level 2")) {
				DarkSphere = 2;
				SubMainMeny = 3;
				LevelSelected = 2;
				AltLevel = 0;
				Application.LoadLevel("Mission 2");
			}
			if(knight.Bonus[51] == 50 && GUI.Button (new Rect(Screen.width/2 - 50, Screen.height/2 - 35 + 65, 120, 30), "Level 3")) {
				DarkSphere = 0;
				SubMainMeny = 3;
				// The third button uses level id 4 and the Mission 4 scene.
				LevelSelected = 4;
				AltLevel = 0;
				Application.LoadLevel("Mission 4");
			}
			if(knight.Bonus[52] == 4) {
				GUI.TextField(new Rect(Screen.width/2 - 150, Screen.height/2 - 150, 350, 60), "Now press R in any level and change it. \nNow you can change gravity, just press Q.");
				GUI.TextField(new Rect(Screen.width/2 - 150, Screen.height/2 - 150, 350, 60), "Now press R in any level and change it. \nNow you can change gravity, just press Q.");
			}
			// The dark column needs flag 57, and each of its buttons needs its own flag from 54 to
			// 56.
			if(knight.Bonus[57] == 50) {
				GUI.skin = MyGuiSkin;
				GUI.Box (new Rect(Screen.width/2 - 60 + 150, Screen.height/2 - 60, 140, 205), "Dark Levels");
				if(knight.Bonus[54] == 50 && GUI.Button (new Rect(Screen.width/2 - 50 + 150, Screen.height/2 - 35, 120, 30), "Level 1")) {
					DarkSphere = 1;
					SubMainMeny = 3;
					LevelSelected = 11;
					AltLevel = 1;
					Application.LoadLevel("Mission 1 Alt");
				}
				if(knight.Bonus[55] == 50 && GUI.Button (new Rect(Screen.width/2 - 50 + 150, Screen.height/2 - 35 + 30, 120, 30), "Level 2")) {
					DarkSphere = 0;
					SubMainMeny = 3;
					LevelSelected = 12;
					AltLevel = 1;
					Application.LoadLevel("Mission 2 Alt");
				}
				if(knight.Bonus[56] == 50 && GUI.Button (new Rect(Screen.width/2 - 50 + 150, Screen.height/2 - 35 + 65, 120, 30), "Level 3")) {
					DarkSphere = 0;
					SubMainMeny = 3;
					LevelSelected = 14;
					AltLevel = 1;
					Application.LoadLevel("Mission 4 Alt");
				}
			}
		}

		if (SubMainMeny == 3) {		//ОБРАБОТКА ИНТЕРФЕЙСА
			// The sphere count shows while any spheres remain, then the level's cloud, boss or
			// sphere goal.
			if(DarkSphere != 0)
				GUI.TextField(new Rect(25, 55, 120, 35), "Quest: \nFind "+ DarkSphere.ToString() + " Dark Sphere");
			if(LevelSelected == 1 && DarkSphere == 0)
				GUI.TextField(new Rect(25, 55, 100, 55), "Quest: \nFind Dark Cloud \nand kill boss");
			if(LevelSelected == 2 && DarkSphere == 0)
				GUI.TextField(new Rect(25, 55, 100, 55), "Quest: \nFind Dark Cloud \nand kill boss");
			if(LevelSelected == 4) 
				GUI.TextField(new Rect(25, 55, 100, 35), "Quest: \nKill boss");
			if(LevelSelected == 11 && DarkSphere == 0)
				GUI.TextField(new Rect(25, 55, 100, 55), "Quest: \nFind Dark Cloud \nand kill boss");
			if(LevelSelected == 12)
				GUI.TextField(new Rect(25, 55, 120, 35), "Quest: Kill sphere \nin center");
			if(LevelSelected == 14) {
				GUI.TextField(new Rect(25, 55, 100, 35), "Quest: \nKill boss");
			}
		}
		// Drawn over the in-level screen; leaving to the main menu saves progress.
		if (ESCOPEN == 1) {		//ОБРАБОТКА ИНТЕРФЕЙСА
			GUI.skin = MyGuiSkin;
			GUI.Box (new Rect(Screen.width/2 - 60, Screen.height/2 - 60, 140, 220), "Menu");
			if(GUI.Button (new Rect(Screen.width/2 - 50, Screen.height/2 - 35, 120, 30), "Continues")) {
				Cursor.visible = false;
				ESCOPEN = 0;
			}
			if(GUI.Button (new Rect(Screen.width/2 - 50, Screen.height/2 + 0, 120, 30), "Main Menu")) {
				ESCOPEN = 0;
				SubMainMeny = 0;
				Application.LoadLevel("MainMeny");
				var serializer = new XmlSerializer(typeof(Hero));
				var steam = new StreamWriter("hero.xml");
				serializer.Serialize(steam.BaseStream, knight);
				steam.Close();
			}
		}
		// Game Over offers only the return to the menu; resetting ESCOPEN to 0 re-enables the
		// Escape toggle.
		if (ESCOPEN == 2) {		//ОБРАБОТКА ИНТЕРФЕЙСА
			GUI.skin = MyGuiSkin;
			GUI.Box (new Rect(Screen.width/2 - 60, Screen.height/2 - 60, 140, 80), "Game Over");
			if(GUI.Button (new Rect(Screen.width/2 - 50, Screen.height/2 - 35, 120, 30), "Main Menu")) {
				ESCOPEN = 0;
				SubMainMeny = 0;
				Application.LoadLevel("MainMeny");
				var serializer = new XmlSerializer(typeof(Hero));
				var steam = new StreamWriter("hero.xml");
				serializer.Serialize(steam.BaseStream, knight);
				steam.Close();
			}
		}
		if (VictoryTimer > 0) {		//ОБРАБОТКА ИНТЕРФЕЙСА
			GUI.TextField(new Rect(Screen.width/2 - 50, Screen.height/2 - 35, 120, 30), "Level Complete");
		}
	}
}
