/*
 * Fades four arrow objects in a repeating chase. Start makes all four fully transparent, and
 * OnEnable starts the Show coroutine. Show steps through four alpha patterns, 0.3 seconds apart.
 * In each pattern one arrow is opaque, the arrow before it is at 0.5, the one before that at 0.25,
 * and the rest are hidden, so the bright arrow walks flecha1, flecha2, flecha3, flecha4 and starts
 * over.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Flechas : MonoBehaviour {

	/// <summary>
	/// The four arrows run in this order. Each must have a renderer whose material color has an
	/// alpha channel that shows.
	/// </summary>
	public GameObject flecha1;
	public GameObject flecha2;
	public GameObject flecha3;
	public GameObject flecha4;
	

	/// <summary>
	/// On the first enable, Unity runs OnEnable before Start, and the coroutine runs up to its
	/// first yield at once. So this zeroing overwrites Show's first pattern, and the arrows stay
	/// hidden until the second pattern 0.3 seconds later.
	/// </summary>
	public void Start () {
		Color color1 = flecha1.renderer.material.color;
		
		color1.a = 0;
		
		flecha1.renderer.material.color = color1;
		
		Color color2 = flecha2.renderer.material.color;
		
		color2.a = 0;
		

		flecha2.renderer.material.color = color2;
		
		Color color3 = flecha3.renderer.material.color;
		
		color3.a = 0;
		
		flecha3.renderer.material.color = color3;
		
		Color color4 = flecha4.renderer.material.color;
		
		color4.a = 0;
		
		flecha4.renderer.material.color = color4;
	}

	/// <summary>
	/// Show is started by name here, so each re-enable starts the cycle again from the first
	/// pattern.
	/// </summary>
	public void OnEnable () {
		StartCoroutine("Show");
	}
	
	public IEnumerator Show () {
		// One pass covers four 0.3-second steps, so the cycle takes 1.2 seconds and never ends on
		// its own.
		while (true) {
			Color color1 = flecha2.renderer.material.color;
			
			color1.a = 0;
			
			flecha2.renderer.material.color = color1;
			
			Color color2 = flecha3.renderer.material.color;
			
			color2.a = 0.25f;
			
			flecha3.renderer.material.color = color2;
			
			Color color3 = flecha4.renderer.material.color;
			
			color3.a = 0.5f;
			
			flecha4.renderer.material.color = color3;
			
			Color color4 = flecha1.renderer.material.color;
			
			color4.a = 1;
			
			flecha1.renderer.material.color = color4;
			
			yield return new WaitForSeconds (0.3f);
			Color color5 = flecha3.renderer.material.color;
			
			color5.a = 0;
			
			flecha3.renderer.material.color = color5;
			
			Color color6 = flecha4.renderer.material.color;
			
			color6.a = 0.25f;
			
			flecha4.renderer.material.color = color6;
			
			Color color7 = flecha1.renderer.material.color;
			
			color7.a = 0.5f;
			
			flecha1.renderer.material.color = color7;
			
			Color color8 = flecha2.renderer.material.color;
			
			color8.a = 1;
			
			flecha2.renderer.material.color = color8;
			
			yield return new WaitForSeconds (0.3f);
			Color color9 = flecha4.renderer.material.color;
			
			color9.a = 0;
			
			flecha4.renderer.material.color = color9;
			
			Color color10 = flecha1.renderer.material.color;
			
			color10.a = 0.25f;
			
			flecha1.renderer.material.color = color10;
			
			Color color11 = flecha2.renderer.material.color;
			
			color11.a = 0.5f;
			
			flecha2.renderer.material.color = color11;
			
			Color color12 = flecha3.renderer.material.color;
			
			color12.a = 1;
			
			flecha3.renderer.material.color = color12;
			
			yield return new WaitForSeconds (0.3f);
			Color color13 = flecha1.renderer.material.color;
			
			color13.a = 0;
			
			flecha1.renderer.material.color = color13;
			
			Color color14 = flecha2.renderer.material.color;
			
			color14.a = 0.25f;
			
			flecha2.renderer.material.color = color14;
			
			Color color15 = flecha3.renderer.material.color;
			
			color15.a = 0.5f;
			
			flecha3.renderer.material.color = color15;
			
			Color color16 = flecha4.renderer.material.color;
			
			color16.a = 1;
			
			flecha4.renderer.material.color = color16;
			
			yield return new WaitForSeconds (0.3f);
		}
	}

}
