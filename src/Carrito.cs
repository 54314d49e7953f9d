using UnityEngine;

/// <summary>
/// The super car spell. It drives the path back from the castle's end to the start over runTime, killing every
/// monster it touches (its trigger is tagged SuperPower), then lets the spell be cast again.
/// </summary>
[System.Serializable]
public class Carrito : MonoBehaviour {

	public float runTime = 5;
	public AudioClip clip;
	private float startTime;

	public void Start () {
		startTime = Time.time;
	}

	public void Update () {
		float done = (Time.time - startTime) / runTime;
		iTween.PutOnPath(gameObject, game.path, 1 - done);
		if (done >= 1) {
			GlobalVars.isCarrito = false;
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Sent by each monster it kills.
	/// </summary>
	public void PlayClip () {
		audio.PlayOneShot(clip);
	}
}
