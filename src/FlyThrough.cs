using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlyThrough : MonoBehaviour {

	public Vector3 target = Vector3.zero;
	public GameObject mainCamera;
	public int speed = 1;
	private bool isRot = false;
	public int CameraX = 0;
	public int CamXpre = 0;
	private Vector3 initPos;
	private Quaternion initRot;
	public float damping;
	// Finger spacing of the last pinch frame, kept between calls.
	private Vector2 prevDiff = Vector2.zero;

	public void Start () {
		initPos = transform.position;
		// The stored x is forced to 3 whatever the placed position was; only y and z are kept.
		initPos = new Vector3(3, initPos.y, initPos.z);
		initRot = transform.rotation;
		StartCoroutine("Intro");
	}
	
	public void Update () {
		// CameraX is a zoom step; each unit of difference moves the camera 1.5 along x, e.g.
		// CamXpre 0 and CameraX 2 gives a shift of -3.
		if (CamXpre != CameraX) {
			Vector3 newPosition = transform.position;
			
			newPosition.x = transform.position.x + 1.5f * (CamXpre - CameraX);
			
			transform.position = newPosition;
			
			CamXpre = CameraX;
		}
		TouchControl();
	}

	/// <summary>
	/// Two-finger pinch: the change in finger spacing since the last frame, scaled by 0.008 and
	/// truncated, becomes CameraX, so changes under 125 pixels give 0.
	/// </summary>
	public void TouchControl () {
		if (Input.touchCount == 2) {
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			if (touchZero.phase == TouchPhase.Began || touchOne.phase == TouchPhase.Began) {
				prevDiff = touchZero.position - touchOne.position;
			} else if (touchZero.phase == TouchPhase.Moved || touchOne.phase == TouchPhase.Moved) {
				Vector2 diff= touchZero.position-touchZero.deltaPosition - (touchOne.position-touchOne.deltaPosition);
				float mag = diff.magnitude - prevDiff.magnitude;
				prevDiff = diff;
				Debug.Log(mag);
				CameraX = (int)(mag * 0.008f);
			}
		}
	}

	/// <summary>
	/// Slides left at 25 units per second while x is above 4.2, then snaps x to damping and starts RotationEffect.
	/// </summary>
	public IEnumerator Intro () {
		while (true) {
			if (transform.position.x > 4.2f){
				Vector3 newPosition = transform.position;
				
				newPosition.x = transform.position.x - 25 * Time.deltaTime;
				
				transform.position = newPosition;
			} else {
				Vector3 finalPosition = transform.position;
				
				finalPosition.x = damping;
				
				transform.position = finalPosition;
				break;
			}
			
			yield return null;
		}
		StartCoroutine("RotationEffect");
	}

	/// <summary>
	/// Spins 10*speed degrees and drops speed units every 0.1 s while above y 8, then eases yaw
	/// toward 0 and swaps cameras once it rounds to 0.
	/// </summary>
	public IEnumerator RotationEffect () {
		while (true){
			if (transform.position.y > 8){
				Vector3 rot = transform.eulerAngles;
				rot.y = rot.y + 10*speed;
				transform.eulerAngles = rot;
				
				Vector3 newPosition = transform.position;
				
				newPosition.y = transform.position.y - speed;
				
				transform.position = newPosition;
				transform.LookAt(transform.position+transform.forward, transform.right*Time.deltaTime*speed);
			} else {
				Vector3 newAngles = transform.eulerAngles;
				
				newAngles.y = Mathf.Lerp(transform.eulerAngles.y, 0, Time.deltaTime*20);
				
				transform.eulerAngles = newAngles;
				if (Mathf.Round(transform.eulerAngles.y) == 0) SwitchCamera();
			}
			
			yield return new WaitForSeconds (0.1f);
		}
	}

	public void SwitchCamera () {
		mainCamera.active = true;
		// The level begins: the HUD shows, the waves start and the main camera can zoom.
		GlobalVars.canRotate = true;
		mainCamera.SendMessage("StartZoom");
		Destroy(gameObject);
	}

}
