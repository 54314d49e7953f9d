/*
 * Tilts this object down by 60 degrees and keeps turning its yaw to face back toward the
 * CameraPivot. Meanwhile, a coroutine keeps giving it a small vertical iTween punch.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Help : MonoBehaviour {
	
	private GameObject pivot;
	private float y;
	

	public void Start () {
		// The object is looked up by name once. Update needs it to exist in the scene.
		pivot = GameObject.Find("CameraPivot");
		
		int tiltX = 60;
		Quaternion rotation = transform.rotation;
		Vector3 angles = rotation.eulerAngles;
		
		angles.x = tiltX;
		
		rotation.eulerAngles = angles;
		
		transform.rotation = rotation;
		
		StartCoroutine("Valod");
	}


	public IEnumerator Valod () {
		while (true){
			iTween.PunchPosition(gameObject, new Hashtable(){{"y", 0.05f}, {"time", 1}});
			yield return null;
		}
	}
	
	public void Update () {
		// Subtracting 180 turns the object opposite to the pivot's yaw, so it faces the camera.
		float facingY = pivot.transform.rotation.eulerAngles.y - 180;
		Quaternion rotation = transform.rotation;
		Vector3 angles = rotation.eulerAngles;
		
		angles.y = facingY;
		
		rotation.eulerAngles = angles;
		
		transform.rotation = rotation;
	}
}
