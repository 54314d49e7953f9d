/*
 * Draws a filling progress bar over a turret being installed or upgraded, then reports to the
 * parent and removes itself. For an upgrade, it sends SetUpdated true, and otherwise it sends
 * SetReady.
 */
using UnityEngine;

[System.Serializable]
public class InstallUpdateTurret : MonoBehaviour {

	public Vector2 size = new Vector2(60,20);
	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;
	private Vector2 pos;
	private Vector2 fullsize;
	private float progress;
	public bool isUpdate;
	private bool stop = false;

	public void Start () {
		fullsize = size;
		// The parent is marked as not updated for as long as the bar runs.
		transform.parent.SendMessage("SetUpdated", false);
	}
	
	public void OnGUI () {
		if (!stop){
			if (progress < 100) {
				pos = Camera.main.WorldToScreenPoint(transform.position);
				pos.x -= fullsize.x * 0.5f;
				pos.y = Screen.height - pos.y - 15;
				// Fill grows in proportion to progress and is capped at the full width; at 60 wide,
				// progress 90 gives 54.
				size.x = Mathf.Min(Mathf.Round(progress / 100 * fullsize.x), fullsize.x);
				// Progress grows by 25 per second, so the bar fills in about 4 seconds.
				progress += Time.deltaTime * 25;
				GUI.DrawTexture(new Rect(pos.x, pos.y, fullsize.x, fullsize.y), progressBarEmpty);
	       		GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarFull);
			} else {
				// SetUpdate must be called before the bar fills for the upgrade message to be
				// sent.
				if (isUpdate) {
					transform.parent.SendMessage("SetUpdated", true);	
					stop = true;
				}
				else {
					transform.parent.SendMessage("SetReady");
					stop = true;
				}
			}	
		} else {
			// Destruction waits for the OnGUI call after the report, so the parent gets only one
			// message.
			Destroy(gameObject);
		}
	}
	
	public void SetUpdate () {
		isUpdate = true;
	}
}
