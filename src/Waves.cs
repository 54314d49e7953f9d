/*
 * Serializable list of enemy group settings that make up a wave.
 */
using UnityEngine;

[System.Serializable]

public class Waves 
{
	public WaveConfig[] waveConfig;
}
