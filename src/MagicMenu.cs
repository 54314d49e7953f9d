/*
 * Runs the magic-power menu. Each frame it lights a power button with its color texture once
 * GlobalVars.magic reaches that power's threshold, and a click on a lit button sends the matching
 * message to the Turrets object. Start has to find Turrets and the MagicHouse on g.activeObject
 * before Update reads them.
 */
using System;
using UnityEngine;


[Serializable]
public class MagicMenu : MonoBehaviour
{
	private game g;

	private GameObject turrets;

	private MagicHouse magicHouse;

	public GUITexture massive;

	public GUITexture haunt;

	public GUITexture holes;

	public GUITexture car;

	public Texture2D blue;

	public Texture2D red;

	public Texture2D yellow;

	public Texture2D green;

	public virtual void Start()
	{
		turrets = GameObject.Find("Turrets");
		g = (game)turrets.GetComponent(typeof(game));
		magicHouse = (MagicHouse)g.activeObject.GetComponent(typeof(MagicHouse));
	}

	public virtual void Update()
	{
		// Buttons light only while the house is ready and isUpdate is set; nothing here switches a
		// lit texture back.
		if (magicHouse.isReady && magicHouse.isUpdate)
		{
			if (GlobalVars.magic >= g.magic1 && !GlobalVars.isMagic)
			{
				massive.texture = blue;
			}
			if (GlobalVars.magic >= g.magic2 && !GlobalVars.isMagic)
			{
				haunt.texture = yellow;
			}
			if (GlobalVars.magic >= g.magic3 && !GlobalVars.isMagic)
			{
				holes.texture = red;
			}
			// The car button is gated by isCarrito rather than isMagic.
			if (GlobalVars.magic >= g.magic4 && !GlobalVars.isCarrito)
			{
				car.texture = green;
			}
		}
		this.PlayerMouseControl();
	}

	public virtual void PlayerMouseControl()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// The current texture doubles as the enabled flag, so only lit buttons fire, and the
			// else-if chain sends at most one message per click.
			if (massive.HitTest(Input.mousePosition) && massive.texture == blue)
			{
				turrets.SendMessage("Massive");
				PlayerPrefs.SetInt("Haunted", 1);
			}
			else if (haunt.HitTest(Input.mousePosition) && haunt.texture == yellow)
			{
				turrets.SendMessage("Haunt");
				PlayerPrefs.SetInt("Haunted", 1);
			}
			else if (holes.HitTest(Input.mousePosition) && holes.texture == red)
			{
				turrets.SendMessage("Holes");
				PlayerPrefs.SetInt("Haunted", 1);
			}
			else if (car.HitTest(Input.mousePosition) && car.texture == green)
			{
				turrets.SendMessage("SuperCar");
				PlayerPrefs.SetInt("Haunted", 1);
			}
			// Any left click, whether on a button or not, removes this menu.
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
