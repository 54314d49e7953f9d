/*
 * Serializable holder pairing an object string with a Vector2 array, editable as data.
 */
using UnityEngine;

[System.Serializable]
public class Arbalet 
{
	public string @object;
	
	public Vector2[] price;
}
