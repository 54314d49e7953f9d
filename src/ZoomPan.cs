using UnityEngine;

/// <summary>
/// Camera zoom relative to its parent pivot by pinch or the Vertical axis; a double tap resets the
/// view.
/// </summary>
[System.Serializable]
public class ZoomPan : MonoBehaviour
{
	/// <summary>
	/// дистанция от камеры до центра
	/// </summary>
	private float distance;
	
	private float minDistance;
	
	private float maxDistance;
	
	/// <summary>
	/// начальная координата позиции камеры
	/// </summary>
	private Vector3 initPosition;
	
	/// <summary>
	/// конечная координата позиции камеры
	/// </summary>
	private Vector3 endPosition;

	/// <summary>
	/// флаг того включен ли зум или нет
	/// </summary>
	private bool isZoom = false;
		
	/// <summary>
	/// скорость приближения камеры
	/// </summary>
	public float smoothZoomSpeed = 0.25f;
	
	/// <summary>
	/// задержка между двумя нажатиями
	/// </summary>
	public float tapDelay = 0.25f;
	
	private float lastTap;
	private float lastPinch;
	private int taps;
	
	private bool isTap;
	
	private float step;
	
	private string levelName;
	
	public virtual void Start()
	{
		levelName = Application.loadedLevelName;
	}

	/// <summary>
	/// ZoomPan on enable
	/// </summary>
	public virtual void OnEnable()
	{
		// Static events are paired with removal in OnDisable so a disabled camera is not called.
		FingerGestures.OnPinchMove += FingerGestures_OnPinchMove;
		FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
	}

	/// <summary>
	/// ZoomPan on disable
	/// </summary>
	public virtual void OnDisable()
	{
		FingerGestures.OnPinchMove -= FingerGestures_OnPinchMove;
		FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
	}

	/// <summary>
	/// FingerGestures_OnFingerTap
	/// </summary>
	public virtual void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
	{
		if (isZoom)
		{	
			lastTap = Time.time;
			taps++;
			// A double tap is either one tap event with count 2 or two taps within tapDelay.
			if (tapCount >= 2 || taps == 2)
			{
				transform.parent.transform.position = Vector3.zero;
		    	transform.parent.transform.rotation = Quaternion.identity;
				transform.position = initPosition;
				taps = 0;
			}
	    }
	}

	/// <summary>
	/// события на сжатие объекта
	/// </summary>
	public virtual void FingerGestures_OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		if (isZoom)
		{
			// The delta is only stored here; LateUpdate applies it.
			step = delta;
			lastPinch = Time.time;
	    }
	}
	
	/// <summary>
	/// LateUpdate
	/// </summary>
    public virtual void LateUpdate()
    {
		// максимально приближаем камеру
		if (isZoom)
		    {
        	 	distance = Vector3.Distance(transform.parent.position, transform.position);
				
				step = Mathf.Clamp(step, -15, 15);
			
				// maxDistance is the closest allowed distance, e.g. a start distance of 10 gives
				// 7; pinching in stops below 7 and pinching out stops above 10.
				if (PastLimit(step))
				{
					step = 0f;
				}
			
				// Motion stops once no pinch has arrived for smoothZoomSpeed seconds.
				if (Time.time - lastPinch > smoothZoomSpeed)
					step = 0f;
				
				transform.Translate(Vector3.forward * step * Time.deltaTime * smoothZoomSpeed);
		    }
		
		// Shows the Tap hint once on Level1, after the camera has moved and 5 s have passed since
		// zoomShowed.
		if (transform.position != initPosition && Time.time - GlobalVars.zoomShowed > 5
			&& !GlobalVars.tapShowed && levelName == "Level1")
    	{
			Instantiate(Resources.Load("Tap"), new Vector3(.5f, 0.23f, 1), Quaternion.identity);
			GlobalVars.tapShowed = true;
		}
		
		if (Time.time - lastTap > tapDelay)
		{
			taps = 0;
		}
		
		// приближение по клавиатуре
		// Keys keep to the pinch's limits, and count only once StartZoom has set them.
		float key = Input.GetAxis("Vertical");
		if (!isZoom || PastLimit(key))
			key = 0f;
		transform.Translate(Vector3.forward * key * Time.deltaTime * smoothZoomSpeed * 3);
	}

	/// <summary>
	/// True once the camera has passed the near limit, for a move forward (positive), or the far
	/// limit, for a move back. StartZoom sets both; distance is LateUpdate's last measure.
	/// </summary>
	private bool PastLimit(float direction)
	{
		return (direction > 0 && distance < maxDistance) || (direction < 0 && distance > minDistance);
	}

	/// <summary>
	/// StartZoom
	/// </summary>
	public virtual void StartZoom()
	{
		// Call before zooming: pinch and tap input is ignored until this has set the limits.
		initPosition = transform.position;
		minDistance = Vector3.Distance(transform.parent.position, initPosition);
		maxDistance = minDistance - 3;

		endPosition = initPosition.normalized * maxDistance;
		isZoom = true;
	}
	
	/// <summary>
	/// SetTap
	/// </summary>
	public void SetTap()
	{
		isTap = true;
	}
}
