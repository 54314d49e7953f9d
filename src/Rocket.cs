using UnityEngine;

/// <summary>
/// The arbalet's bolt. While loaded it rides the spawn point; once fired (no parent) it flies along its forward and
/// hits the first monster it meets with the damage its TurretProperties got from SetDamage. One that misses is
/// destroyed after lifeTime, so the turret loads the next.
/// </summary>
[System.Serializable]
public class Rocket : MonoBehaviour {

	public float speed = 8;
	public float lifeTime = 3;
	private float flying;
	private bool spent;
	private TurretProperties properties;

	public void Start () {
		properties = (TurretProperties)GetComponent(typeof(TurretProperties));
	}

	public void Update () {
		if (transform.parent == null) {
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
			flying += Time.deltaTime;
			if (flying > lifeTime)
				Destroy(gameObject);
		}
	}

	public void OnTriggerEnter (Collider col) {
		// Destroy takes effect at the end of the frame, so spent keeps a second monster from being hit.
		if (transform.parent == null && !spent && col.transform.tag == "ground") {
			spent = true;
			col.SendMessage("RestRocketHealth", (float)properties.damage);
			Destroy(gameObject);
		}
	}
}
