/*
 * Serializable record of a string and a Vector2 array, with no logic.
 */
using UnityEngine;

[System.Serializable]
public class LaserObj 
{
	public string @object;
	
	public Vector2[] price;
}
