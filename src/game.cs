/*
 * Drives a level's player side: it resets the shared GlobalVars state at load, turns mouse clicks
 * into menus and selection markers, and buys, upgrades and sells towers against the static cash
 * pool. Clicking a base or tower stores it in activeObject, along with its TurretControl or
 * MagicHouse. The AddTurret, UpgradeTurret and SellTurret calls then act on that stored object, so
 * a click must come first. Spells spend GlobalVars.magic and set GlobalVars.isMagic while they
 * run. A one-second ShowText loop refreshes the cash and magic labels and reveals the HUD once
 * GlobalVars.canRotate turns true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class game : MonoBehaviour {

	/// <summary>
	/// Magic costs of the four spells: magic1 for Massive, magic2 for Haunt, magic3 for Holes and
	/// magic4 for SuperCar.
	/// </summary>
	public int magic1 = 200;
	public int magic2 = 250;
	public int magic3 = 250;
	public int magic4 = 100;

	/// <summary>
	/// Amounts a level begins with; Awake copies startCash into cash and InitGlobalVariables copies
	/// startMagic into GlobalVars.magic.
	/// </summary>
	public int startCash = 0;
	public int startMagic = 0;

	int score = 0;

	/// <summary>
	/// Static, so every script reads and spends the same cash; Awake resets it on each level load.
	/// </summary>
	[System.NonSerialized]
	public static int cash;
	int baseHealth;	

	/// <summary>
	/// Waypoints of the iTween paths named Path and Path2, read once in Start; Holes places black
	/// holes on points of path.
	/// </summary>
	[System.NonSerialized]
	static public Vector3[] path, path2;



	public GUIText cashText, cashText2, magicText, magicText2;

	
	public GUITexture pausa;
	public GUITexture fastforward;
	/// <summary>
	/// x2 is the fast-forward icon for double speed, while x1 keeps the button's starting texture,
	/// saved in Start, for normal speed.
	/// </summary>
	public Texture x2;
	Texture x1;
	/// <summary>
	/// Time scale saved by Pause so that UnPause can restore double or normal speed.
	/// </summary>
	float lastTimeScale;

	int turretLevel;
	int turretCost;
	string turretBase;
	/// <summary>
	/// Base or tower last clicked; AddTurret, UpgradeTurret and SellTurret all act on it.
	/// </summary>
	public Transform activeObject;
	Transform turret;
	Vector3 lastPos;
	TurretControl turretControl;
	MagicHouse magicHouse;
	bool isTurretsMenu;
	bool isTurretUpdateMenu;
	bool isCastleUpdateMenu;
	GameObject lastBase, turretMenu;

	GameObject baseHelp, magicHelp;

	[System.NonSerialized]
	public static string levelName;


	public AudioClip sellClip;
	public AudioClip turretAddClip;
	public AudioClip selectClip;
	public AudioClip magic1Clip;
	public AudioClip magic2Clip;
	public AudioClip magic3Clip;

	
	public Arbalet arbalet;
	public LaserObj laser;
	public CatapultObj catapult;
	public Martillo martillo;
	public Magic magic;

	/// <summary>
	/// Count of castle upgrades bought, which is also the index into castlePrice for the next one.
	/// </summary>
	public int castleUpdateLevel;
	public int[] castlePrice;
	/// <summary>
	/// HUD groups hidden in Start and shown together by ShowText once play can begin.
	/// </summary>
	GameObject money, magia, flags, waves;

	GameObject pauseScreen;
	GameObject holdit;
	GameObject progressBar;
	GameObject[] holes;



	/// <summary>
	/// Resets time scale and cash, loads any saved ExtraGold above zero, and starts ShowText at
	/// once and then every second.
	/// </summary>
	public void Awake () {
		Time.timeScale = 1;
		cash = startCash;
		useGUILayout = false;
		if (PlayerPrefs.GetFloat ("ExtraGold") > 0)
			GlobalVars.extraGold = PlayerPrefs.GetFloat("ExtraGold");
		InvokeRepeating ("ShowText",0,1);	
	}

	/// <summary>
	/// Caches scene objects and hides the HUD until play starts; the base tutorial hint is removed
	/// outside Classic mode.
	/// </summary>
	public void Start () {
		path = iTweenPath.GetPath ("Path");
		path2 = iTweenPath.GetPath ("Path2");

		money = GameObject.Find ("Money");
		magia = GameObject.Find("Magic");
		flags = GameObject.Find ("Flags");
		waves = GameObject.Find ("Waves");

		money.SetActiveRecursively (false);
		magia.SetActiveRecursively (false);
		flags.SetActiveRecursively (false);
		waves.SetActiveRecursively (false);


		baseHelp = GameObject.Find ("BaseHelp");
		if (baseHelp != null && GlobalVars.mode != GlobalVars.MODE.Classic)
			Destroy (baseHelp);
	
		levelName = Application.loadedLevelName;

		pausa.gameObject.active = false;
		// Saves the fast-forward button's current texture as the normal-speed icon before hiding
		// the button.
		x1 = fastforward.texture;
		fastforward.gameObject.active = false;

		InitGlobalVariables ();

		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// Clears the per-level flags held in GlobalVars; a nonzero Sound preference turns sound off,
	/// while zero or a missing key leaves it on.
	/// </summary>
	public void InitGlobalVariables()
	{
		GlobalVars.canRotate = false;
		GlobalVars.isOver = false;
		GlobalVars.magic = startMagic;
		GlobalVars.isGateDestroyed = false;
		GlobalVars.isAlternPath = false;
		GlobalVars.enemies = 0;
		GlobalVars.upgradeMenuShowed = false;
		GlobalVars.magicPowerShowed = false;
		GlobalVars.upgradeCastleShowed = false;
		GlobalVars.gatesShowed = false;
		GlobalVars.manoShowed = false;
		GlobalVars.startShowed = false;
		GlobalVars.isCarrito = false;
		GlobalVars.isMagic = false;
		if (PlayerPrefs.GetInt ("Sound") != 0)
			GlobalVars.sound = false;
		else
			GlobalVars.sound = true;
	}

	/// <summary>
	/// Mouse input only runs while time is moving. Escape toggles pause, treating a time scale of
	/// exactly zero as paused and removing the pause screen 0.2 seconds after unpausing.
	/// </summary>
	public void LateUpdate() {
		if (Time.timeScale > 0) { 
			PlayerMouseControl ();
		}
		if (Input.GetKeyDown (KeyCode.Escape) ) {
			if (Time.timeScale == 0) {
				UnPause ();
				Destroy (GameObject.Find ("Pausa(Clone)"), 0.2f);
			} else
				Pause ();
		}

		// Level1 Classic tutorial: the castle hint shows once, after the upgrade and magic hints
		// have shown and cash reaches 200, and it destroys itself after 5 seconds.
		if (levelName == "Level1" && GlobalVars.upgradeMenuShowed && GlobalVars.magicPowerShowed && 
		    !GlobalVars.upgradeCastleShowed && cash >= 200 && GlobalVars.mode == GlobalVars.MODE.Classic) {
			GlobalVars.upgradeCastleShowed = true;
			Destroy(Instantiate(Resources.Load("CastleHelp"), new Vector3(-0.2f, 1.8f, -0.8f), Quaternion.identity), 5);
		}
		else if (levelName == "Level1" && baseHelp == null && !GlobalVars.magicPowerShowed && cash >= 75 && GlobalVars.mode == GlobalVars.MODE.Classic) {
			GlobalVars.magicPowerShowed = true;
			magicHelp = Instantiate (Resources.Load ("MagicHelp"), new Vector3 (3.6f, 0, 0), Quaternion.identity) as GameObject;
		}

		// Runs a generation-0 garbage collection on every 30th frame.
		if (Time.frameCount % 30 == 0)
			System.GC.Collect (0);
	}


	/// <summary>
	/// Handles a left click in priority order: the selection marker is cleared first, then the
	/// pause button is checked, then fast-forward, and only then a 1000-unit raycast into the
	/// scene.
	/// </summary>
	public void PlayerMouseControl () {
		if (Input.GetMouseButtonDown (0)) {
			SetBaseActive(null, false);
			RaycastHit hit = new RaycastHit ();
			if (pausa.HitTest (Input.mousePosition) && pausa.gameObject.active && Time.timeScale > 0) {
				Pause ();
			}
			else if (fastforward.HitTest (Input.mousePosition) && fastforward.gameObject.active && Time.timeScale > 0) {
				// Toggles between normal and double speed: any scale at or below 1 goes to 2, and
				// anything above 1 goes back to 1.
				if (Time.timeScale <= 1) {
					Time.timeScale = 2;
					fastforward.texture = x2;
				} else {
					Time.timeScale = 1;
					fastforward.texture = x1;
				}

				if (GlobalVars.sound == true)
					audio.PlayOneShot (selectClip);
			}
			else if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 1000)) {
				// A free base opens the tower menu, gets a raised marker and removes the holdit
				// hint.
				if (hit.transform.tag == "Base") {
					activeObject = hit.transform;
					Instantiate (Resources.Load ("TurretMenu"), Vector3.zero, Quaternion.identity);
					SetBaseActive(hit.transform, true);

					holdit = GameObject.Find ("holdit(Clone)");
					if (holdit != null)
							Destroy (holdit);

					if (GlobalVars.sound == true)
						audio.PlayOneShot (selectClip);


				} else if (hit.transform.tag == "Turret") {
					// A magic house also opens the magic menu; other towers store their
					// TurretControl, which UpgradeTurret and SellTurret read for the level.
					if (hit.transform.name == "MagicHouse")
					{
						magicHouse = (MagicHouse)hit.transform.GetComponent (typeof(MagicHouse));
						Instantiate (Resources.Load ("MagicMenu"),Vector3.zero, Quaternion.identity);
					}
					else
						turretControl = (TurretControl)hit.transform.GetComponent (typeof(TurretControl));
					activeObject = hit.transform;
					Instantiate (Resources.Load ("SellUpgradeMenu"), Vector3.zero, Quaternion.identity);
					if (GlobalVars.sound == true)
						audio.PlayOneShot (selectClip);
					// The castle collider shares the Turret tag but gets no marker.
					if (hit.transform.name != "CastleCollider")
						SetBaseActive(hit.transform, true);

				}
				else if (hit.transform.tag == "ground") {
					hit.transform.gameObject.SendMessage("ResetTime");
				}
				else if (hit.transform.name == "Gates") {
					hit.transform.gameObject.SendMessage("ResetTime");
				}

			}
		} 
	}

	/// <summary>
	/// Saves the speed, hides both buttons and spawns the pause screen as a child of this object;
	/// Time.timeScale itself is not changed here.
	/// </summary>
	public void Pause() {
		lastTimeScale = Time.timeScale;
		pausa.gameObject.active = false;
		fastforward.gameObject.active = false;
		pauseScreen = Instantiate(Resources.Load("Pausa"), new Vector3(0.5f, -1, 2), Quaternion.identity) as GameObject;
		pauseScreen.transform.parent = this.transform;

	}

	/// <summary>
	/// Shows the buttons again and restores double speed only when the saved scale was above 1;
	/// otherwise it sets 1 with the normal icon.
	/// </summary>
	public void UnPause() {
		pausa.gameObject.active = true;
		fastforward.gameObject.active = true;
		if (lastTimeScale > 1) {
			fastforward.texture = x2;
			Time.timeScale = 2;
		} else {
			fastforward.texture = x1;
			Time.timeScale = 1;
		}
	}


	GameObject turretObj;
	/// <summary>
	/// Builds the tower picked by colour on the selected base when cash covers the first entry of
	/// its price table. The base is hidden, the prefab is spawned at the base and renamed to the
	/// name the other methods match on, and then the price is taken. An unknown colour or too
	/// little cash does nothing.
	/// </summary>
	public void AddTurret (string turretType) {

		switch (turretType) {
		case "green":
			if (cash >= martillo.price[0][0]) {
				if (GlobalVars.sound == true)
					audio.PlayOneShot(turretAddClip);
				activeObject.SendMessage ("SetActiveInactive", false);
				turretObj = Instantiate (Resources.Load ("Towers/" + martillo.@object), activeObject.position, activeObject.rotation) as GameObject;
				turretObj.name = "Martillo";
				turretObj.SendMessage ("SetBase", activeObject.gameObject);
				InstallTurret (turretObj, activeObject.position, false);
				cash = (int)(cash - martillo.price [0][0]);
				turretObj = null;
				if (baseHelp != null)
					Destroy (baseHelp);
			}
			break;
		case "red":
			if (cash >= laser.price[0][0]) {
				if (GlobalVars.sound == true)
					audio.PlayOneShot(turretAddClip);
				activeObject.SendMessage ("SetActiveInactive", false);
				turretObj = Instantiate (Resources.Load ("Towers/" + laser.@object), activeObject.position, activeObject.rotation) as GameObject;
				turretObj.name = "Laser";
				turretObj.SendMessage ("SetBase", activeObject.gameObject);
				InstallTurret (turretObj, activeObject.position, false);
				cash = (int)(cash - laser.price [0][0]);
				turretObj = null;
				if (baseHelp != null)
					Destroy (baseHelp);
			}
			break;
		case "yellow":
			if (cash >= catapult.price[0][0]) {
				if (GlobalVars.sound == true)
					audio.PlayOneShot(turretAddClip);
				activeObject.SendMessage ("SetActiveInactive", false);
				turretObj = Instantiate (Resources.Load ("Towers/" + catapult.@object), activeObject.position, activeObject.rotation) as GameObject;
				turretObj.name = "Catapult";
				turretObj.SendMessage ("SetBase", activeObject.gameObject);
				InstallTurret (turretObj, activeObject.position, false);
				cash = (int)(cash - catapult.price [0][0]);
				turretObj = null;
				if (baseHelp != null)
					Destroy (baseHelp);
			}
			break;
		case "blue":
			if (cash >= arbalet.price[0][0]) {
				if (GlobalVars.sound == true)
					audio.PlayOneShot(turretAddClip);
				activeObject.SendMessage ("SetActiveInactive", false);
				turretObj = Instantiate (Resources.Load ("Towers/" + arbalet.@object), activeObject.position, activeObject.rotation) as GameObject;
				turretObj.name = "Arbalet";
				turretObj.SendMessage ("SetBase", activeObject.gameObject);
				InstallTurret (turretObj, activeObject.position, false);
				cash = (int)(cash - arbalet.price [0][0]);
				turretObj = null;
				if (baseHelp != null)
					Destroy (baseHelp);
			}
			break;
		case "morado":
			if (cash >= magic.price[0][0]) {
				if (GlobalVars.sound == true)
					audio.PlayOneShot(turretAddClip);
				activeObject.SendMessage ("SetActiveInactive", false);
				turretObj = Instantiate (Resources.Load ("Towers/" + magic.@object),  activeObject.position, activeObject.rotation) as GameObject;
				turretObj.name = "MagicHouse";
				turretObj.SendMessage ("SetBase", activeObject.gameObject);
				// Only the magic house is parented to the base, and buying it removes the magic
				// hint instead of the base hint.
				InstallTurret (turretObj, activeObject.position, true);
				cash = (int)(cash - magic.price [0][0]);
				turretObj = null;
				if (magicHelp != null)
					Destroy (magicHelp);
			}
			break;
		}
	}

	/// <summary>
	/// Charges price[updateLevel][0] of the selected tower, using the level stored when it was
	/// clicked, so a level-1 Arbalet costs arbalet.price[1][0]. It then attaches a progress bar and
	/// sends it SetUpdate.
	/// </summary>
	public void UpgradeTurret() {
		if (activeObject.name == "Arbalet") {
			if (GlobalVars.sound == true)
				audio.PlayOneShot(turretAddClip);
			cash = (int)(cash - arbalet.price [turretControl.updateLevel][0]);
		} 
		else if (activeObject.name == "Martillo") {
			if (GlobalVars.sound == true)
				audio.PlayOneShot(turretAddClip);
			cash = (int)(cash - martillo.price [turretControl.updateLevel][0]);
		}
		else if (activeObject.name == "Laser") {
			if (GlobalVars.sound == true)
				audio.PlayOneShot(turretAddClip);
			cash = (int)(cash - laser.price [turretControl.updateLevel][0]);
		}
		else if (activeObject.name == "Catapult") {
			if (GlobalVars.sound == true)
				audio.PlayOneShot(turretAddClip);
			cash = (int)(cash - catapult.price [turretControl.updateLevel][0]);
		}
		else if (activeObject.name == "MagicHouse") {
			if (GlobalVars.sound == true)
				audio.PlayOneShot(turretAddClip);
			cash = (int)(cash - magic.price [magicHouse.updateLevel][0]);
		}
		progressBar = Instantiate (Resources.Load ("ProgressBar"), activeObject.position, Quaternion.identity) as GameObject;
		progressBar.transform.parent = activeObject;
		progressBar.SendMessage ("SetUpdate");
		progressBar = null;
	}

	/// <summary>
	/// Refunds price[updateLevel - 1][1] of the selected tower, so updateLevel 1 pays price[0][1].
	/// The tower gets SetFlagActive before it is destroyed, and activeObject is then cleared.
	/// </summary>
	public void SellTurret() {
		if (activeObject.name == "Arbalet") {
			cash = (int)(cash + arbalet.price[turretControl.updateLevel - 1][1]);
			activeObject.SendMessage ("SetFlagActive");
		}
		else if (activeObject.name == "Martillo") {
			cash = (int)(cash + martillo.price[turretControl.updateLevel - 1][1]);
			activeObject.SendMessage ("SetFlagActive");
		}
		else if (activeObject.name == "Laser") {
			cash = (int)(cash + laser.price[turretControl.updateLevel - 1][1]);
			activeObject.SendMessage ("SetFlagActive");
		}
		else if (activeObject.name == "Catapult") {
			cash = (int)(cash + catapult.price[turretControl.updateLevel - 1][1]);
			activeObject.SendMessage ("SetFlagActive");
		}
		else if (activeObject.name == "MagicHouse") {
			cash = (int)(cash + magic.price[magicHouse.updateLevel - 1][1]);
			activeObject.SendMessage ("SetFlagActive");
		}
		if (GlobalVars.sound == true)
			audio.PlayOneShot(sellClip);
		Destroy (activeObject.gameObject);
		activeObject = null;

	}

	/// <summary>
	/// Charges castlePrice at the current level, sends AddFlag to Finish and then advances; with
	/// castlePrice {100, 200}, the first call costs 100 and the next costs 200.
	/// </summary>
	public void UpdateCastle() {
		cash -= castlePrice [castleUpdateLevel];
		GameObject.Find ("Finish").SendMessage ("AddFlag");
		castleUpdateLevel++;

	}


	/// <summary>
	/// Parents the tower to the base when flag is set, and attaches a progress bar to the new
	/// tower.
	/// </summary>
	public void InstallTurret(GameObject turret, Vector3 position, bool flag) {
		if (flag)
			turret.transform.parent = activeObject;

		progressBar = Instantiate (Resources.Load ("ProgressBar"), turret.transform.position, Quaternion.identity) as GameObject;
		progressBar.transform.parent = turret.transform;
		progressBar = null;
	}



	/// <summary>
	/// Waits delay seconds, removes every object tagged Hole and clears the spell flag.
	/// </summary>
	public IEnumerator DestroyAllHoles(int delay) {
		yield return new WaitForSeconds(delay);
		holes = GameObject.FindGameObjectsWithTag ("Hole");
		foreach (GameObject go in holes)
			Destroy (go);
		GlobalVars.isMagic = false;
	}

	/// <summary>
	/// Costs magic1 and sends Raise to every second ground-tagged object in list order, so five
	/// objects give three raises (indices 0, 2 and 4); isMagic stays set for two seconds.
	/// </summary>
	public IEnumerator Massive() {
		if (GlobalVars.magic >= magic1) {
			int j = 0;
			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("ground");
			GlobalVars.isMagic = true;

			foreach (GameObject e in enemies) {
				if (j % 2 == 0)
					e.SendMessage ("Raise");
				j++;
			}
			GlobalVars.magic -= magic1;
			if (GlobalVars.sound == true)
				audio.PlayOneShot(magic1Clip);
			yield return new WaitForSeconds (2);
			GlobalVars.isMagic = false;
		}
	}

	/// <summary>
	/// Records the start time, sends Haunt with 10 to every ground-tagged object and charges
	/// magic2; isMagic stays set for the same 10 seconds.
	/// </summary>
	public IEnumerator Haunt() {
		GlobalVars.isMagic = true;
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("ground");
		GlobalVars.isHaunted = Time.time;
		foreach (GameObject go in enemies)
			go.SendMessage ("Haunt", 10);
		GlobalVars.magic -= magic2;
		if (GlobalVars.sound == true)
			audio.PlayOneShot(magic2Clip);
		yield return new WaitForSeconds (10);
		GlobalVars.isMagic = false;
	}


	/// <summary>
	/// Random.Range with ints excludes its upper bound, so the start is 1, 2 or 3, and every third
	/// path point from there gets a black hole. For example, start 2 on 10 points gives points 2, 5
	/// and 8. DestroyAllHoles clears the holes after 7 seconds.
	/// </summary>
	public void Holes() {
		if (GlobalVars.magic >= magic3) {
			GlobalVars.isMagic = true;
			int rand = Random.Range (1, 4);
			for (int i = rand; i < path.Length; i += 3)
				Instantiate (Resources.Load ("BlackHole"), path [i], Quaternion.identity);
			GlobalVars.magic -= magic3;
			if (GlobalVars.sound == true)
				audio.PlayOneShot(magic3Clip);
			StartCoroutine (DestroyAllHoles (7));
		}
	}

	/// <summary>
	/// Costs magic4, spawns the Carrito tower at this object's position and sets isCarrito.
	/// </summary>
	public void SuperCar() {
		if (GlobalVars.magic >= magic4) {
			Instantiate (Resources.Load ("Towers/Carrito"), transform.position, Quaternion.identity);
			GlobalVars.magic -= magic4;
			GlobalVars.isCarrito = true;
		}
	}


	/// <summary>
	/// Returns true when cash covers price[updateLevel][0] of the named tower; any other name gives
	/// false.
	/// </summary>
	public bool AvailableCash(string turretName, int updateLevel) {
		bool result = false;
		switch (turretName) {
		case "Martillo" :
			if (cash >= martillo.price[updateLevel][0])
				result = true;
			break;
		case "Arbalet" :
			if (cash >= arbalet.price[updateLevel][0])
				result = true;
			break;
		case "Laser" :
			if (cash >= laser.price[updateLevel][0])
				result = true;
			break;
		case "Catapult" :
			if (cash >= catapult.price[updateLevel][0])
				result = true;
			break;
		case "MagicHouse" :
			if (cash >= magic.price[updateLevel][0])
				result = true;
			break;
		}

		return result;

	}

	GameObject selected;
	/// <summary>
	/// Replaces the single object named Selected with a new marker parented to the base, lifted by
	/// 0.08 when flag is set; passing null only clears the old marker.
	/// </summary>
	public void SetBaseActive(Transform @base, bool flag) {
		selected = GameObject.Find ("Selected");
		if (selected != null)
			Destroy (selected);

		if (@base != null) {
			if (flag)
				selected = Instantiate (Resources.Load ("BaseSelected"), new Vector3 (@base.position.x, @base.position.y + 0.08f, @base.position.z), @base.rotation) as GameObject;
			else
				selected = Instantiate (Resources.Load ("BaseSelected"), new Vector3 (@base.position.x, @base.position.y , @base.position.z), @base.rotation) as GameObject;
			selected.name = "Selected";
			selected.transform.parent = @base;
			selected = null;
		}
	}

	/// <summary>
	/// Copies cash and rounded magic into both label pairs. The reveal runs only once, because
	/// money is active afterwards.
	/// </summary>
	public void ShowText() {
		cashText.text = cash + "";
		cashText2.text = cashText.text;
		magicText.text = Mathf.Round (GlobalVars.magic) + "";
		magicText2.text = magicText.text;
		if (GlobalVars.canRotate == true && !money.active) {
			money.SetActiveRecursively(true);
			magia.SetActiveRecursively(true);
			flags.SetActiveRecursively(true);
			waves.SetActiveRecursively(true);
			pausa.gameObject.active = true;
			fastforward.gameObject.active = true;
			// On Level1 in Classic mode, the Mano hint shows once and ShowZoom follows.
			if (levelName == "Level1" && !GlobalVars.manoShowed && GlobalVars.mode == GlobalVars.MODE.Classic) {
				Instantiate (Resources.Load ("Mano"), new Vector3 (0.5f, -0.5f, 1), Quaternion.identity);
				GlobalVars.manoShowed = true;
				StartCoroutine (ShowZoom ());
			}
		}
	}


	/// <summary>
	/// Waits 10 seconds, spawns the zoom hint and sets zoomShowed to 10 seconds past the current
	/// time.
	/// </summary>
	public IEnumerator ShowZoom() {
		yield return new WaitForSeconds (10);
		Instantiate (Resources.Load ("Zoom"), new Vector3 (0.5f, 0.2f, 1), Quaternion.identity);
		GlobalVars.zoomShowed = Time.time + 10;
	}
}
