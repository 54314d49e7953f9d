using UnityEngine;
using System.Collections;

/// <summary>
/// The credits panel slides to y 0.5 over 0.5 s and is destroyed when the close button is clicked.
/// </summary>
[System.Serializable]
public class credits : MonoBehaviour 
{
	/// <summary>
	/// кнопка закрытия окна
	/// </summary>
	public GUITexture cerrar;

	/// <summary>
	/// Start
	/// </summary>
	public virtual void Start () 
	{	
		iTween.MoveTo(gameObject,
		              new Hashtable{{"y", 0.5f},
		                            {"time", 0.5f}});
	}

	/// <summary>
	/// Update
	/// </summary>
	public virtual void Update () 
	{	
		PlayerMouseControl();
	}

	/// <summary>
	/// PlayerMouseControl
	/// </summary>
	public virtual void PlayerMouseControl()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (cerrar.HitTest(Input.mousePosition))
				Destroy(gameObject);
		}
	}
}
