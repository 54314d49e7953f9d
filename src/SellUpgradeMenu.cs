using System;
using UnityEngine;


/// <summary>
/// Upgrade and sell menu for the selected tower or the castle, g.activeObject. An upgrade is bought only while the
/// tower is ready and not being upgraded, its price table has a next level and the cash covers it.
/// </summary>
[Serializable]
public class SellUpgradeMenu : MonoBehaviour
{
	private game g;

	private TurretControl turretControl;

	private MagicHouse magicHouse;

	public GUITexture upgrade;

	public GUITexture sell;

	public virtual void Start()
	{
		g = (game)GameObject.Find("Turrets").GetComponent(typeof(game));
		turretControl = (TurretControl)g.activeObject.GetComponent(typeof(TurretControl));
		magicHouse = (MagicHouse)g.activeObject.GetComponent(typeof(MagicHouse));
	}

	public virtual void Update()
	{
		this.PlayerMouseControl();
	}

	public virtual void PlayerMouseControl()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (upgrade.HitTest(Input.mousePosition) && this.CanUpgrade())
			{
				if (g.activeObject.name == "CastleCollider")
				{
					g.UpdateCastle();
				}
				else
				{
					g.UpgradeTurret();
				}
			}
			else if (sell.HitTest(Input.mousePosition) && g.activeObject.name != "CastleCollider")
			{
				g.SellTurret();
			}
			// Any press closes the menu.
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual bool CanUpgrade()
	{
		// The castle has no sale; each upgrade adds a flag while castlePrice has a price for it.
		if (g.activeObject.name == "CastleCollider")
		{
			return g.castleUpdateLevel < g.castlePrice.Length && game.cash >= g.castlePrice[g.castleUpdateLevel];
		}
		bool ready;
		int level;
		if (turretControl != null)
		{
			ready = turretControl.isReady && turretControl.isUpdate;
			level = turretControl.updateLevel;
		}
		else
		{
			ready = magicHouse.isReady && magicHouse.isUpdate;
			level = magicHouse.updateLevel;
		}
		return ready && level < this.Prices().Length && g.AvailableCash(g.activeObject.name, level);
	}

	/// <summary>
	/// The price table of the tower's kind, by the name game gave it.
	/// </summary>
	public virtual Vector2[] Prices()
	{
		switch (g.activeObject.name)
		{
		case "Martillo":
			return g.martillo.price;
		case "Laser":
			return g.laser.price;
		case "Catapult":
			return g.catapult.price;
		case "Arbalet":
			return g.arbalet.price;
		default:
			return g.magic.price;
		}
	}
}
