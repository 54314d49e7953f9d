using UnityEngine;

[System.Serializable]
public class FramesPerSecond : MonoBehaviour {

	public float updateInterval = 0.5f;
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval

	public void Start () {
		if(!guiText) {
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}

	public void Update () {
		timeleft -= Time.deltaTime;
		// Adds timeScale/deltaTime each frame, so a slowed or paused game reads lower; at
		// timeScale 0 every frame adds 0.
		accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0;
		++frames;
		if( timeleft <= 0.0 ) {
			// Average of per-frame rates, e.g. 30 frames summing to 1800 gives 60.00.
			float fps = accum/frames;
			string format = System.String.Format("{0:F2}", fps);
			guiText.text = "" + format;
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}

}
