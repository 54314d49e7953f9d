using UnityEngine;

/// <summary>
/// The castle's end of the path. It holds the castle's flags, shown in two texts of the Flags group; each monster
/// that gets through takes one and the last one lost ends the level. Won saves the stars of a cleared level and
/// unlocks the next.
/// </summary>
[System.Serializable]
public class Finish : MonoBehaviour {

	public int flags = 5;
	public GUIText flagsText;
	public GUIText flagsText2;
	private int startFlags;
	private int lost;

	public void Start () {
		startFlags = flags;
		ShowFlags();
	}

	public void SetFlag () {
		flags--;
		lost++;
		ShowFlags();
		if (flags <= 0) {
			GlobalVars.isOver = true;
			// The pause screen offers restart and menu.
			GameObject.Find("Turrets").SendMessage("Pause");
		}
	}

	public void AddFlag () {
		flags++;
		ShowFlags();
	}

	public void Won () {
		// 3 stars with no flag lost, 2 with at least half of the starting flags left, else 1.
		int stars = 1;
		if (lost == 0)
			stars = 3;
		else if (flags * 2 >= startFlags)
			stars = 2;

		// Victory shows the stars stored here, so they are this run's.
		if (GlobalVars.mode == GlobalVars.MODE.Classic)
			PlayerPrefs.SetInt("Level" + GlobalVars.level, stars);
		if (PlayerPrefs.GetInt("Level" + (GlobalVars.level + 1)) == 0)
			PlayerPrefs.SetInt("Level" + (GlobalVars.level + 1), 4);

		Instantiate(Resources.Load("Victory"), new Vector3(0.5f, -1, 9), Quaternion.identity);
	}

	private void ShowFlags () {
		flagsText.text = flags + "";
		flagsText2.text = flagsText.text;
	}
}
