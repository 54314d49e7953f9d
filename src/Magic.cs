/*
 * Holds one string and a Vector2 array; Unity can serialize instances.
 */
using UnityEngine;

[System.Serializable]
public class Magic
{
	public string @object;
	
	public Vector2[] price;
}
