/*
 * Drives the level-select screen. Start sizes the promo text for the screen width, may spawn one
 * rating or congratulation popup from saved flags, hides every button, and starts Levels. Levels
 * reveals the buttons after two seconds, with unlocked levels appearing 0.2 s apart. A saved
 * PlayerPrefs value per level both unlocks its button and picks its Victory badge. Input takes a
 * press and a release: pressing a visible button shows its lit overlay, and releasing over that
 * overlay commits the choice by setting GlobalVars.level and spawning the help popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class at : MonoBehaviour
{
	public GUITexture level1;

	/// <summary>
	/// Each sN field is the lit overlay shown while its button is held; the release hit tests use
	/// the overlay, not the button.
	/// </summary>
	public GUITexture slevel1;

	public GUITexture level2;

	public GUITexture slevel2;

	public GUITexture level3;

	public GUITexture slevel3;

	public GUITexture level4;

	public GUITexture slevel4;

	public GUITexture level5;

	public GUITexture slevel5;

	public GUITexture level6;

	public GUITexture slevel6;

	public GUITexture level7;

	public GUITexture slevel7;

	public GUITexture level8;

	public GUITexture slevel8;

	public GUITexture level9;

	public GUITexture slevel9;

	public GUITexture archiv;

	public GUITexture sarchiv;

	public GUITexture enciclop;

	public GUITexture senciclop;

	public GUITexture back;

	/// <summary>
	/// Loaded from Resources in Start and played through this object's AudioSource when
	/// GlobalVars.sound is on.
	/// </summary>
	private AudioClip click;

	public GUITexture twitter;

	public GUITexture facebook;

	public GUIText extraGold;

	private string extraGoldText;

	public at()
	{
		// Shown by Levels only after the two-second delay; the 1.2 saved by the social buttons is
		// this 20%.
		extraGoldText = "Get 20% extra gold from killed beasts\nby liking us on Facebook or Twitter.";
	}

	public virtual void Awake()
	{
		// WaitForSeconds uses scaled time, so with a time scale of 0 the reveal in Levels would
		// never finish.
		Time.timeScale = 1f;
	}

	public virtual void Start()
	{
		// Widths from 1281 to 1500 match no branch and keep the font size set on the component;
		// for example, 900 px gives 22.
		if (Screen.width <= 480)
		{
			extraGold.fontSize = 11;
		}
		else if (Screen.width <= 800)
		{
			extraGold.fontSize = 18;
		}
		else if (Screen.width <= 854)
		{
			extraGold.fontSize = 20;
		}
		else if (Screen.width <= 960)
		{
			extraGold.fontSize = 22;
		}
		else if (Screen.width <= 1024)
		{
			extraGold.fontSize = 24;
		}
		else if (Screen.width <= 1280)
		{
			extraGold.fontSize = 30;
		}
		else if (Screen.width > 1500)
		{
			extraGold.fontSize = 60;
		}
		// The chained else-if shows at most one popup per visit, and setting each Advice flag
		// keeps that popup from showing again. A saved Level9 value of 4 skips the congratulation.
		if (PlayerPrefs.GetInt("Level4") > 0 && PlayerPrefs.GetInt("Advice1") == 0)
		{
			UnityEngine.Object.Instantiate(Resources.Load("Rateit"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			PlayerPrefs.SetInt("Advice1", 1);
		}
		else if (PlayerPrefs.GetInt("Level7") > 0 && PlayerPrefs.GetInt("Advice2") == 0)
		{
			UnityEngine.Object.Instantiate(Resources.Load("Rateit"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			PlayerPrefs.SetInt("Advice2", 1);
		}
		else if (PlayerPrefs.GetInt("Level9") > 0 && PlayerPrefs.GetInt("Level9") != 4 && PlayerPrefs.GetInt("Advice3") == 0)
		{
			UnityEngine.Object.Instantiate(Resources.Load("Congrat"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			PlayerPrefs.SetInt("Advice3", 1);
		}
		// Everything starts hidden so the Levels coroutine can reveal it; the button hit tests
		// also check active, so hidden buttons ignore clicks.
		click = (AudioClip)Resources.Load("SelectClick");
		level1.gameObject.active = false;
		slevel1.gameObject.active = false;
		level2.gameObject.active = false;
		slevel2.gameObject.active = false;
		level3.gameObject.active = false;
		slevel3.gameObject.active = false;
		level4.gameObject.active = false;
		slevel4.gameObject.active = false;
		level5.gameObject.active = false;
		slevel5.gameObject.active = false;
		level6.gameObject.active = false;
		slevel6.gameObject.active = false;
		level7.gameObject.active = false;
		slevel7.gameObject.active = false;
		level8.gameObject.active = false;
		slevel8.gameObject.active = false;
		level9.gameObject.active = false;
		slevel9.gameObject.active = false;
		enciclop.gameObject.active = false;
		senciclop.gameObject.active = false;
		twitter.gameObject.active = false;
		facebook.gameObject.active = false;
		back.gameObject.active = false;
		// A Music preference of 0 means the music plays.
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			this.audio.Play();
		}
		StartCoroutine_Auto(this.Levels());
	}

	public virtual IEnumerator Levels()
	{
		// The two-second pause also keeps the promo text empty until the buttons appear.
		yield return new WaitForSeconds(2);
		enciclop.gameObject.active = true;
		back.gameObject.active = true;
		twitter.gameObject.active = true;
		facebook.gameObject.active = true;
		extraGold.text = extraGoldText;
		// Level1 is always shown. Each other level is checked on its own and appears only when its
		// saved value is above 0, so a gap in the saved values leaves a hidden button.
		level1.gameObject.active = true;
		// Saved values 1 to 3 load the prefab Victory1 to Victory3 just under the button at depth
		// 3, and 4 shows the button without a badge; for example, Level1 = 2 loads Victory2.
		if (PlayerPrefs.GetInt("Level1") > 0 && PlayerPrefs.GetInt("Level1") < 4)
		{
			UnityEngine.Object.Instantiate(Resources.Load("Victory" + PlayerPrefs.GetInt("Level1")), new Vector3(level1.transform.position.x, level1.transform.position.y - 0.08f, 3), Quaternion.identity);
		}
		if (PlayerPrefs.GetInt("Level2") > 0)
		{
			// Each unlocked level waits 0.2 s first, so with all nine unlocked the last one
			// appears 1.6 s after level1.
			yield return new WaitForSeconds(0.2f);
			level2.gameObject.active = true;
			if (PlayerPrefs.GetInt("Level2") < 4)
			{
				UnityEngine.Object.Instantiate(Resources.Load("Victory" + PlayerPrefs.GetInt("Level2")), new Vector3(level2.transform.position.x, level2.transform.position.y - 0.08f, 3), Quaternion.identity);
			}
		}
		if (PlayerPrefs.GetInt("Level3") > 0)
		{
			yield return new WaitForSeconds(0.2f);
			level3.gameObject.active = true;
			if (PlayerPrefs.GetInt("Level3") < 4)
			{
				UnityEngine.Object.Instantiate(Resources.Load("Victory" + PlayerPrefs.GetInt("Level3")), new Vector3(level3.transform.position.x, level3.transform.position.y - 0.08f, 3), Quaternion.identity);
			}
		}
		if (PlayerPrefs.GetInt("Level4") > 0)
		{
			yield return new WaitForSeconds(0.2f);
			level4.gameObject.active = true;
			if (PlayerPrefs.GetInt("Level4") < 4)
			{
				UnityEngine.Object.Instantiate(Resources.Load("Victory" + PlayerPrefs.GetInt("Level4")), new Vector3(level4.transform.position.x, level4.transform.position.y - 0.08f, 3), Quaternion.identity);
			}
		}
		if (PlayerPrefs.GetInt("Level5") > 0)
		{
			yield return new WaitForSeconds(0.2f);
			level5.gameObject.active = true;
			if (PlayerPrefs.GetInt("Level5") < 4)
			{
				UnityEngine.Object.Instantiate(Resources.Load("Victory" + PlayerPrefs.GetInt("Level5")), new Vector3(level5.transform.position.x, level5.transform.position.y - 0.08f, 3), Quaternion.identity);
			}
		}
		if (PlayerPrefs.GetInt("Level6") > 0)
		{
			yield return new WaitForSeconds(0.2f);
			level6.gameObject.active = true;
			if (PlayerPrefs.GetInt("Level6") < 4)
			{
				UnityEngine.Object.Instantiate(Resources.Load("Victory" + PlayerPrefs.GetInt("Level6")), new Vector3(level6.transform.position.x, level6.transform.position.y - 0.08f, 3), Quaternion.identity);
			}
		}
		if (PlayerPrefs.GetInt("Level7") > 0)
		{
			yield return new WaitForSeconds(0.2f);
			level7.gameObject.active = true;
			if (PlayerPrefs.GetInt("Level7") < 4)
			{
				UnityEngine.Object.Instantiate(Resources.Load("Victory" + PlayerPrefs.GetInt("Level7")), new Vector3(level7.transform.position.x, level7.transform.position.y - 0.08f, 3), Quaternion.identity);
			}
		}
		if (PlayerPrefs.GetInt("Level8") > 0)
		{
			yield return new WaitForSeconds(0.2f);
			level8.gameObject.active = true;
			if (PlayerPrefs.GetInt("Level8") < 4)
			{
				UnityEngine.Object.Instantiate(Resources.Load("Victory" + PlayerPrefs.GetInt("Level8")), new Vector3(level8.transform.position.x, level8.transform.position.y - 0.08f, 3), Quaternion.identity);
			}
		}
		if (PlayerPrefs.GetInt("Level9") > 0)
		{
			yield return new WaitForSeconds(0.2f);
			level9.gameObject.active = true;
			if (PlayerPrefs.GetInt("Level9") < 4)
			{
				UnityEngine.Object.Instantiate(Resources.Load("Victory" + PlayerPrefs.GetInt("Level9")), new Vector3(level9.transform.position.x, level9.transform.position.y - 0.08f, 3), Quaternion.identity);
			}
		}
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape returns to Menu even while a popup is open.
			Application.LoadLevel("Menu");
		}
		// Clicks are ignored while BannerSysVars.loadedBanner is true.
		if (!BannerSysVars.loadedBanner)
		{
			this.PlayerMouseControl();
		}
	}

	public virtual void PlayerMouseControl()
	{
		// Instantiate names copies with a (Clone) suffix, so these lookups block new presses while
		// a help, encyclopedia, rating or congratulation popup is open.
		if (Input.GetMouseButtonDown(0) && GameObject.Find("help(Clone)") == null && GameObject.Find("enciclopedia(Clone)") == null && GameObject.Find("Rateit(Clone)") == null && GameObject.Find("Congrat(Clone)") == null)
		{
			// Only the first visible button under the pointer reacts, in this order. A press only
			// lights the overlay and plays the click, except for back and the two social buttons,
			// which act at once.
			if (level1.HitTest(Input.mousePosition) && level1.gameObject.active)
			{
				slevel1.gameObject.active = true;
				// Every press sound checks GlobalVars.sound, while the background music checks the
				// Music preference instead.
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (level2.HitTest(Input.mousePosition) && level2.gameObject.active)
			{
				slevel2.gameObject.active = true;
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (level3.HitTest(Input.mousePosition) && level3.gameObject.active)
			{
				slevel3.gameObject.active = true;
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (level4.HitTest(Input.mousePosition) && level4.gameObject.active)
			{
				slevel4.gameObject.active = true;
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (level5.HitTest(Input.mousePosition) && level5.gameObject.active)
			{
				slevel5.gameObject.active = true;
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (level6.HitTest(Input.mousePosition) && level6.gameObject.active)
			{
				slevel6.gameObject.active = true;
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (level7.HitTest(Input.mousePosition) && level7.gameObject.active)
			{
				slevel7.gameObject.active = true;
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (level8.HitTest(Input.mousePosition) && level8.gameObject.active)
			{
				slevel8.gameObject.active = true;
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (level9.HitTest(Input.mousePosition) && level9.gameObject.active)
			{
				slevel9.gameObject.active = true;
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (enciclop.HitTest(Input.mousePosition) && enciclop.gameObject.active)
			{
				senciclop.gameObject.active = true;
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
			}
			else if (back.HitTest(Input.mousePosition) && back.gameObject.active)
			{
				if (GlobalVars.sound)
				{
					this.audio.PlayOneShot(click);
				}
				// Back loads Menu on the press rather than on the release.
				Application.LoadLevel("Menu");
			}
			else if (twitter.HitTest(Input.mousePosition) && twitter.gameObject.active)
			{
				// The 1.2 gold multiplier is saved as soon as the button is pressed, before the
				// page opens.
				PlayerPrefs.SetFloat("ExtraGold", 1.2f);
				Application.OpenURL("http://www.twitter.com/examplegames");
			}
			else if (facebook.HitTest(Input.mousePosition) && facebook.gameObject.active)
			{
				PlayerPrefs.SetFloat("ExtraGold", 1.2f);
				Application.OpenURL("http://www.facebook.com/ExampleGames");
			}
		}
		// The release check looks only for help and encyclopedia popups. Releasing over a level's
		// lit overlay sets GlobalVars.level, which Loading appends to "Level" for the scene name,
		// and spawns help at the same spot as the other popups; for example, pressing and
		// releasing on level3 sets 3.
		if (Input.GetMouseButtonUp(0) && GameObject.Find("help(Clone)") == null && GameObject.Find("enciclopedia(Clone)") == null)
		{
			if (slevel1.HitTest(Input.mousePosition) && slevel1.gameObject.active)
			{
				GlobalVars.level = 1;
				UnityEngine.Object.Instantiate(Resources.Load("help"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			else if (slevel2.HitTest(Input.mousePosition) && slevel2.gameObject.active)
			{
				GlobalVars.level = 2;
				UnityEngine.Object.Instantiate(Resources.Load("help"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			else if (slevel3.HitTest(Input.mousePosition) && slevel3.gameObject.active)
			{
				GlobalVars.level = 3;
				UnityEngine.Object.Instantiate(Resources.Load("help"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			else if (slevel4.HitTest(Input.mousePosition) && slevel4.gameObject.active)
			{
				GlobalVars.level = 4;
				UnityEngine.Object.Instantiate(Resources.Load("help"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			else if (slevel5.HitTest(Input.mousePosition) && slevel5.gameObject.active)
			{
				GlobalVars.level = 5;
				UnityEngine.Object.Instantiate(Resources.Load("help"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			else if (slevel6.HitTest(Input.mousePosition) && slevel6.gameObject.active)
			{
				GlobalVars.level = 6;
				UnityEngine.Object.Instantiate(Resources.Load("help"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			else if (slevel7.HitTest(Input.mousePosition) && slevel7.gameObject.active)
			{
				GlobalVars.level = 7;
				UnityEngine.Object.Instantiate(Resources.Load("help"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			else if (slevel8.HitTest(Input.mousePosition) && slevel8.gameObject.active)
			{
				GlobalVars.level = 8;
				UnityEngine.Object.Instantiate(Resources.Load("help"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			else if (slevel9.HitTest(Input.mousePosition) && slevel9.gameObject.active)
			{
				GlobalVars.level = 9;
				UnityEngine.Object.Instantiate(Resources.Load("help"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			else if (senciclop.HitTest(Input.mousePosition) && senciclop.gameObject.active)
			{
				// The encyclopedia popup opens without changing GlobalVars.level.
				UnityEngine.Object.Instantiate(Resources.Load("enciclopedia"), new Vector3(0.5f, -1, 9), Quaternion.identity);
			}
			// Every release drops the lit overlays, so dragging off a button cancels it.
			foreach (GUITexture lit in new GUITexture[] { slevel1, slevel2, slevel3, slevel4, slevel5, slevel6, slevel7, slevel8, slevel9, senciclop })
				lit.gameObject.active = false;
		}
	}
}
