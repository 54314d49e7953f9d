/*
 * Serializable pair of fields; "@object" escapes the C# keyword as a name.
 */
using UnityEngine;

[System.Serializable]
public class Martillo
{
	public string @object;
	
	public Vector2[] price;
}
