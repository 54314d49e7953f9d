// Stand-in for the FingerGestures plug-in, not the plug-in itself: the pinch and tap events that ZoomPan subscribes to,
// raised by a FingerGestures component in the scene from Input's touches.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public delegate void PinchMoveHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);
	public delegate void FingerTapHandler(int fingerIndex, Vector2 fingerPos, int tapCount);

	public static event PinchMoveHandler OnPinchMove;
	public static event FingerTapHandler OnFingerTap;

	/// <summary>Taps closer together than this count as one multiple tap.</summary>
	const float TapInterval = 0.3f;
	float lastTap = float.MinValue;
	int taps;

	public void Update()
	{
		if (Input.touchCount == 2)
		{
			Touch a = Input.GetTouch(0), b = Input.GetTouch(1);
			if ((a.phase == TouchPhase.Moved || b.phase == TouchPhase.Moved) && OnPinchMove != null)
			{
				float before = ((a.position - a.deltaPosition) - (b.position - b.deltaPosition)).magnitude;
				OnPinchMove(a.position, b.position, (a.position - b.position).magnitude - before);
			}
		}
		else if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			taps = Time.time - lastTap < TapInterval ? taps + 1 : 1;
			lastTap = Time.time;
			if (OnFingerTap != null) OnFingerTap(0, Input.GetTouch(0).position, taps);
		}
	}
}
