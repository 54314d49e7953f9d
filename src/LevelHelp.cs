using UnityEngine;
using System.Collections;

/// <summary>
/// The level popup (Resources "help") slides to y 0.5 over 0.5 s; its GameMode carousels choose the mode and the
/// difficulty, play opens Loading and the close button destroys it.
/// </summary>
[System.Serializable]
public class LevelHelp : MonoBehaviour 
{
	public GUITexture desc;

	public Texture2D desc1;
	public Texture2D desc2;
	public Texture2D desc3;

	public GUITexture play;
	public GUITexture close;

	private AudioClip click;

	/// <summary>
	/// Start
	/// </summary>
	public virtual void Start () 
	{	
		click = Resources.Load("SelectClick") as AudioClip;
		iTween.MoveTo(gameObject,
		              new Hashtable{{"y", 0.5f},
		                            {"time", 0.5f}});
	}

	/// <summary>
	/// Sent by the mode carousel with the mode it now shows.
	/// </summary>
	public virtual void SetMode (int mode) 
	{
		if (mode == 1)
			desc.texture = desc1;
		else if (mode == 2)
			desc.texture = desc2;
		else
			desc.texture = desc3;
	}

	/// <summary>
	/// Update
	/// </summary>
	public virtual void Update () 
	{	
		PlayerMouseControl();
	}

	/// <summary>
	/// PlayerMouseControl
	/// </summary>
	public virtual void PlayerMouseControl()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (play.HitTest(Input.mousePosition))
			{
				if (GlobalVars.sound)
					audio.PlayOneShot(click);

				// Loading then opens "Level" + GlobalVars.level, which the level select has set.
				Application.LoadLevel("Loading");
			}
			else if (close.HitTest(Input.mousePosition))
				Destroy(gameObject);
		}
	}
}
