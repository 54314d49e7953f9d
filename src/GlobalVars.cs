/*
 * Holds game state as static fields. Every script reads and writes them directly, and they persist
 * across scene loads because they belong to the class and not to any instance.
 */
using UnityEngine;

[System.Serializable]
public class GlobalVars : MonoBehaviour {

	/// <summary>
	/// Game modes as GlobalVars.mode holds them.
	/// </summary>
	public static class MODE {
		/// <summary>
		/// Matches the default of mode. GameMode stores values from 1 to 3 in mode.
		/// </summary>
		public const int Classic = 1;
	}

	[System.NonSerialized]
	public static bool canRotate;
	[System.NonSerialized]
	public static float isHaunted = -10;
	[System.NonSerialized]
	public static bool isOver;
	[System.NonSerialized]
	public static int difficulty = 1;
	[System.NonSerialized]
	public static int mode = MODE.Classic;
	[System.NonSerialized]
	public static float magic;
	[System.NonSerialized]
	public static bool isMagic;
	[System.NonSerialized]
	public static bool isCarrito;
	/// <summary>
	/// Set by GatesHealth when the gate's health runs out.
	/// </summary>
	[System.NonSerialized]
	public static bool isGateDestroyed;
	[System.NonSerialized]
	public static bool isAlternPath;
	[System.NonSerialized]
	public static int enemies;
	[System.NonSerialized]
	public static int killed;
	[System.NonSerialized]
	public static int weapon;
	[System.NonSerialized]
	public static bool upgradeMenuShowed;
	[System.NonSerialized]
	public static bool magicPowerShowed;
	[System.NonSerialized]
	public static bool upgradeCastleShowed;
	[System.NonSerialized]
	public static bool gatesShowed;
	[System.NonSerialized]
	public static bool startShowed;
	[System.NonSerialized]
	public static bool manoShowed;
	[System.NonSerialized]
	public static bool tapShowed;
	[System.NonSerialized]
	public static float zoomShowed = 60;
	/// <summary>
	/// When false, the PlayOneShot calls in GameMode and GatesHealth are skipped.
	/// </summary>
	[System.NonSerialized]
	public static bool sound = true;
	[System.NonSerialized]
	public static int level;
	[System.NonSerialized]
	public static float extraGold = 1f;
}
