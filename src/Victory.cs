using UnityEngine;
using System.Collections;

/// <summary>
/// Slides the victory panel in, shows the earned stars, then pauses the game until restart or menu
/// is clicked.
/// </summary>
[System.Serializable]
public class Victory : MonoBehaviour 
{
	/// <summary>
	/// объект меню
	/// </summary>
	public GUITexture menu;
	
	/// <summary>
	/// цвет главного меню
	/// </summary>
	Texture amenu;
	
	/// <summary>
	/// цвет главного меню при клике
	/// </summary>
	public Texture smenu;
	
	/// <summary>
	/// меню рестарта
	/// </summary>
	public GUITexture restart;
	
	/// <summary>
	/// цвет меню рестарта
	/// </summary>
	Texture arestart;
	
	/// <summary>
	/// цвет меню рестарта при клике
	/// </summary>
	public Texture srestart;
	
	/// <summary>
	/// объекта заработанных звезд
	/// </summary>
	public GUITexture star1;
	Texture astar1;
	
	public GUITexture star2;
	Texture astar2;
	
	public GUITexture star3;
	Texture astar3;
	
	/// <summary>
	/// звезда заработанная
	/// </summary>
	public Texture sstar;
	
	/// <summary>
	/// клик
	/// </summary>
	AudioClip click;
	
	/// <summary>
	/// Start
	/// </summary>
	public virtual void Start () 
	{
		click = Resources.Load("SelectClick") as AudioClip;
		
		// The default textures are kept so releasing the mouse can restore them.
		arestart = restart.texture;
		amenu = menu.texture;
		
		StartCoroutine(Valod());
		
		StartCoroutine("SetStars");
	}
	
	/// <summary>
	/// ставим звезды
	/// </summary>
	public virtual System.Collections.IEnumerator SetStars()
	{
		// Stars come from the PlayerPrefs key "Level" plus the level number, e.g. "Level3"; a
		// missing key gives 0 and lights no star.
		int stars = PlayerPrefs.GetInt("Level"+GlobalVars.level);

		if (GlobalVars.mode == GlobalVars.MODE.Classic)
		{
			if (stars == 3)
			{
				star1.texture = sstar;
				
				yield return new WaitForSeconds(.5f);
				
				star2.texture = sstar;
				
				yield return new WaitForSeconds(.5f);
				
				star3.texture = sstar;
			}
			else if (stars == 2)
			{
				star1.texture = sstar;
				
				yield return new WaitForSeconds(.5f);
				
				star2.texture = sstar;
			}
			else if (stars == 1)
			{
				star1.texture = sstar;
			}
		}
		else
		{
			star1.texture = sstar;
				
			yield return new WaitForSeconds(.5f);
			
			star2.texture = sstar;
			
			yield return new WaitForSeconds(.5f);
			
			star3.texture = sstar;
		}
	}
	
	/// <summary>
	/// раскрытие меню
	/// </summary>
	public virtual System.Collections.IEnumerator Valod()
	{
		iTween.MoveTo(gameObject, 
		              new Hashtable{{"y", 0.5f},
		                            {"time", 0.5f}});
		
		yield return new WaitForSeconds(0.5f);
		
		// The pause comes after the star sequence, because WaitForSeconds stops advancing once
		// Time.timeScale is 0.
		yield return StartCoroutine(SetStars());
		
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Update
	/// </summary>
	public virtual void Update () 
	{	
		PlayerMouseControl();
	}
	
	/// <summary>
	/// минипроцедура на случай доработок
	/// </summary>
	public virtual void PlayerMouseControl()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (restart.HitTest(Input.mousePosition))
			{
				restart.texture = srestart;
				
				if (GlobalVars.sound)
					audio.PlayOneShot(click);
				
				// timeScale is restored before loading, otherwise the loaded scene starts paused.
				Time.timeScale = 1;
	            Application.LoadLevel(Application.loadedLevel);
			}
			else if (menu.HitTest(Input.mousePosition))
			{
				menu.texture = smenu;
				
				if (GlobalVars.sound)
					audio.PlayOneShot(click);
				
				Time.timeScale = 1;
				Resources.UnloadUnusedAssets();
				Application.LoadLevel("Levels");
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			restart.texture = arestart;
			menu.texture = amenu;
		}
	}
}
