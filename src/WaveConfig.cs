/*
 * Serializable settings for one group of enemies within a wave.
 */
using UnityEngine;

[System.Serializable]

public class WaveConfig 
{
	public Monster monster;
	public int quantity;
	public int cost;
	public bool armored;
	public float delayXEnemy;
	public float delayNext;
}
