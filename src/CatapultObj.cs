/*
 * Plain serializable data: one string plus a Vector2 array, no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class CatapultObj 
{
	public string @object;
	
	public Vector2[] price;
}
