/*
 * Runs a three-option picker with next and previous buttons that loops around at both ends. With
 * modeType set, it picks the game mode, stores it in GlobalVars.mode and sends SetMode to the
 * parent. Without it, it stores only GlobalVars.difficulty. Mouse down over a button swaps in its
 * pressed texture and may play a click, and mouse up restores both button textures.
 */
using UnityEngine;

[System.Serializable]
public class GameMode : MonoBehaviour {

	public Texture2D mode1;
	public Texture2D mode2;
	public Texture2D mode3;
	private AudioClip click;
	public GUITexture next;
	public GUITexture previos;
	public GUITexture mode;
	public Texture2D anext;
	public Texture2D aprevios;
	public Texture2D snext;
	public Texture2D sprevios;
	/// <summary>
	/// Current option, kept between 1 and 3, and matched to the mode1 to mode3 textures.
	/// </summary>
	private int gameMode;
	public bool modeType;

	public void Start () {
		click = (AudioClip)Resources.Load("SelectClick");
		// Both globals are reset whichever picker this is, so a scene with one picker still starts
		// at mode 1 and difficulty 2.
		GlobalVars.mode = 1;
		GlobalVars.difficulty = 2;
		// The mode picker starts at 1 and the difficulty picker at 2, matching the globals set
		// above.
		if (modeType) gameMode = 1;
		else gameMode = 2;
	}
	
	public void Update () {
		PlayerMouseControl();
	}

	public void PlayerMouseControl () {
		if (Input.GetMouseButtonDown(0)){
			
			if (next.HitTest(Input.mousePosition)){
				next.texture = snext;
				if (GlobalVars.sound) audio.PlayOneShot(click);
				// Next goes 1 to 2 to 3 and then wraps back to 1.
				switch (gameMode){
					case 1:
						gameMode++;
						mode.texture = mode2;
						if (modeType) {
							GlobalVars.mode = 2;
							transform.parent.gameObject.SendMessage("SetMode", 2);
						}
						else GlobalVars.difficulty = 2;
						break;
					case 2:
						gameMode++;
						mode.texture = mode3;
						if (modeType) {
							GlobalVars.mode = 3;
							transform.parent.gameObject.SendMessage("SetMode", 3);	
						}
						else GlobalVars.difficulty = 3;
						break;
					case 3:
						gameMode = 1;
						mode.texture = mode1;
						if (modeType) {
							GlobalVars.mode = 1;
							transform.parent.gameObject.SendMessage("SetMode", 1);
						}
						else GlobalVars.difficulty = 1;
						break;
				}
			}		
			else if (previos.HitTest(Input.mousePosition)){
				previos.texture = sprevios;
				if (GlobalVars.sound) audio.PlayOneShot(click);
				// Previous goes 3 to 2 to 1 and then wraps back to 3.
				switch (gameMode){
					case 1:
						gameMode = 3;
						mode.texture = mode3;
						if (modeType) {
							GlobalVars.mode = 3;
							transform.parent.gameObject.SendMessage("SetMode", 3);
						}
						else GlobalVars.difficulty = 3;
						break;
					case 2:
						gameMode--;
						mode.texture = mode1;
						if (modeType) {
							GlobalVars.mode = 1;
							transform.parent.gameObject.SendMessage("SetMode", 1);
						}
						else GlobalVars.difficulty = 1;
						break;
					case 3:
						gameMode--;
						mode.texture = mode2;
						if (modeType) {
							GlobalVars.mode = 2;
							transform.parent.gameObject.SendMessage("SetMode", 2);
						}
						else GlobalVars.difficulty = 2;
						break;
				}
			}
		}
		else if (Input.GetMouseButtonUp(0)){
			next.texture = anext;
			previos.texture = aprevios;
		}	
	}

}
