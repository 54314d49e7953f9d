using System;
using UnityEngine;


/// <summary>
/// Tower menu for the selected base. A press on a tower sends AddTurret with its colour to "Turrets", which builds
/// it on g.activeObject when the cash covers it.
/// </summary>
[Serializable]
public class TurretMenu : MonoBehaviour
{
	private GameObject turrets;

	// hammer
	public GUITexture green;

	// laser
	public GUITexture red;

	// catapult
	public GUITexture yellow;

	// arbalet
	public GUITexture blue;

	// magic house
	public GUITexture morado;

	public virtual void Start()
	{
		turrets = GameObject.Find("Turrets");
	}

	public virtual void Update()
	{
		this.PlayerMouseControl();
	}

	public virtual void PlayerMouseControl()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (green.HitTest(Input.mousePosition))
			{
				turrets.SendMessage("AddTurret", "green");
			}
			else if (red.HitTest(Input.mousePosition))
			{
				turrets.SendMessage("AddTurret", "red");
			}
			else if (yellow.HitTest(Input.mousePosition))
			{
				turrets.SendMessage("AddTurret", "yellow");
			}
			else if (blue.HitTest(Input.mousePosition))
			{
				turrets.SendMessage("AddTurret", "blue");
			}
			else if (morado.HitTest(Input.mousePosition))
			{
				turrets.SendMessage("AddTurret", "morado");
			}
			// Any press closes the menu, whether or not a tower was built.
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
