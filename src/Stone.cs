using UnityEngine;
using System.Collections;

/// <summary>
/// The catapult's stone. SetPath flies it along the turret's waypoints over flightTime; where it lands it leaves its
/// explosion, which monsters take damage from by its name (Explotion1, 2 or 3, one for each level's stone), removes
/// it a second later and is destroyed.
/// </summary>
[System.Serializable]
public class Stone : MonoBehaviour {

	public string explotion = "Explotion1";
	public float flightTime = 1;

	public void SetPath (Vector3[] path) {
		StartCoroutine(Fly(path));
	}

	public IEnumerator Fly (Vector3[] path) {
		float startTime = Time.time;
		while (Time.time - startTime < flightTime) {
			iTween.PutOnPath(gameObject, path, (Time.time - startTime) / flightTime);
			yield return null;
		}
		GameObject e = Instantiate(Resources.Load(explotion), path[path.Length - 1], Quaternion.identity) as GameObject;
		e.name = explotion;
		Destroy(e, 1);
		Destroy(gameObject);
	}
}
