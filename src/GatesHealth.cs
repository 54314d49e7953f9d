/*
 * Gives a gate pair its health, a short-lived health bar and its destruction. Each RestHealth call
 * removes 20 health and restarts a one-second window in which OnGUI draws the bar over the gate.
 * Once health reaches zero, LateUpdate explodes and destroys both this gate and gates2, and sets
 * GlobalVars.isGateDestroyed.
 */
using UnityEngine;

[System.Serializable]
public class GatesHealth : MonoBehaviour {

	public int health;
	public Vector2 pos = new Vector2(20,40);
	public Vector2 size = new Vector2(30,5);
	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;
	public GameObject gates2;
	public AudioClip gateExplotion;
	public AudioClip cht;
	private int orgHealth;
	private float controlTime;
	private Vector2 fullsize;
	private Transform myTransform;

	public void Start () {
		orgHealth = health;
		fullsize = size;
		myTransform = transform;
		controlTime = Time.time;
	}
	
	public void LateUpdate () {
		if (health <= 0) {
			if (GlobalVars.sound)
				transform.parent.gameObject.audio.PlayOneShot(gateExplotion);
			GlobalVars.isGateDestroyed = true;
			Instantiate(Resources.Load("BigExplotion"), transform.position, transform.rotation);
			Destroy(gameObject);
			Instantiate(Resources.Load("BigExplotion"), gates2.transform.position, gates2.transform.rotation);
			Destroy(gates2);
		}
	}

	public void OnGUI () {
		// The bar shows only while the gate is damaged but still alive, and within one second of
		// the last RestHealth or ResetTime call.
		if (health < orgHealth && health > 0 && Time.time - controlTime <= 1) {
			Vector3 pos = Camera.main.WorldToScreenPoint(myTransform.position);
			pos.x -= fullsize.x * 0.5f;
			// Screen coordinates count up from the bottom, but GUI coordinates count down from the
			// top, so y is flipped here and the bar is lifted 15 pixels.
			pos.y = Screen.height - pos.y - 15;
			
			// The fill is the full width times the share of health left. For example, 60 of 100
			// health at a width of 30 gives 18.
			size.x = fullsize.x * health / orgHealth;
			GUI.DrawTexture(new Rect(pos.x, pos.y, fullsize.x, fullsize.y), progressBarEmpty);
	       	GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarFull);
		}
	}
	
	public void RestHealth () {
		health -= 20;
		controlTime = Time.time;
		if (GlobalVars.sound) transform.parent.gameObject.audio.PlayOneShot(cht);
	}
	
	public void ResetTime () {
		controlTime = Time.time;
		// The selection marker is spawned just below the gate and removed after one second.
		Destroy(Instantiate(Resources.Load("BaseSelected"), new Vector3(transform.position.x, transform.position.y-0.15f, transform.position.z), Quaternion.identity), 1f);
	}
}
