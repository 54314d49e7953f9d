/*
 * Shows a loading screen with a random tip and three dots lit one at a time, then starts loading a
 * level. Start records the time and launches PointAnim, which cycles the dots for about five
 * seconds and then calls LoadLevelAsync with "Level" plus GlobalVars.level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class Loading : MonoBehaviour
{
	public GUITexture point1;

	public GUITexture point2;

	public GUITexture point3;

	private float startTime;

	public GUITexture tip;

	public Texture[] tips;

	public virtual void Start()
	{
		startTime = Time.time;
		StartCoroutine_Auto(this.PointAnim());
		// tips needs at least one entry, since Range(0, Length) yields an index from 0 to
		// Length-1.
		tip.texture = tips[UnityEngine.Random.Range(0, tips.Length)];
	}

	public virtual IEnumerator PointAnim()
	{
		// The time is checked only between full 0.6 s cycles, so the dots can run up to about 5.6
		// s.
		while (Time.time - startTime < 5)
		{
			point1.gameObject.active = true;
			point2.gameObject.active = false;
			point3.gameObject.active = false;
			yield return new WaitForSeconds(0.2f);
			point1.gameObject.active = false;
			point2.gameObject.active = true;
			point3.gameObject.active = false;
			yield return new WaitForSeconds(0.2f);
			point1.gameObject.active = false;
			point2.gameObject.active = false;
			point3.gameObject.active = true;
			yield return new WaitForSeconds(0.2f);
		}
		point1.gameObject.active = true;
		point2.gameObject.active = true;
		point3.gameObject.active = true;
		Application.LoadLevelAsync("Level" + GlobalVars.level);
	}
}
