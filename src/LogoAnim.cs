/*
 * Shows the textures Logo/beat1 through Logo/beatN, one every speed seconds, holds for three
 * seconds, then opens the Menu scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class LogoAnim : MonoBehaviour
{
	public int frames;

	public float speed;

	private int index;

	public virtual void Start()
	{
		StartCoroutine("Anim");
	}

	public virtual IEnumerator Anim()
	{
		while (index < frames)
		{
			index++;
			// index is incremented first, so the frames start at beat1.
			this.guiTexture.texture = Resources.Load("Logo/beat" + index) as Texture;
			yield return new WaitForSeconds(speed);
		}
		yield return new WaitForSeconds(3);
		Application.LoadLevel("Menu");
	}
}
