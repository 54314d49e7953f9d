using UnityEngine;
using System.Collections;

[System.Serializable]
public class Flechas : MonoBehaviour {

	public GameObject flecha1;
	public GameObject flecha2;
	public GameObject flecha3;
	public GameObject flecha4;
	

	/// <summary>
	/// Hides all four arrows until Show first runs, so none flash at full alpha on the first frame.
	/// </summary>
	public void Start () {
		int alpha1 = 0;
		Color color1 = flecha1.renderer.material.color;
		
		color1.a = (float)alpha1;
		
		flecha1.renderer.material.color = color1;
		
		int alpha2 = 0;
		Color color2 = flecha2.renderer.material.color;
		
		color2.a = (float)alpha2;
		

		flecha2.renderer.material.color = color2;
		
		int alpha3 = 0;
		Color color3 = flecha3.renderer.material.color;
		
		color3.a = (float)alpha3;
		
		flecha3.renderer.material.color = color3;
		
		int alpha4 = 0;
		Color color4 = flecha4.renderer.material.color;
		
		color4.a = (float)alpha4;
		
		flecha4.renderer.material.color = color4;
	}

	/// <summary>
	/// Restarted on every enable; Unity stops coroutines when the object is disabled, so the pulse
	/// resumes from the first step each time.
	/// </summary>
	public void OnEnable () {
		StartCoroutine("Show");
	}
	
	/// <summary>
	/// Four steps, 0.3 s apart, so one full cycle takes 1.2 s; in each step the lit arrow moves one
	/// place (1, 2, 3, 4, then back to 1).
	/// </summary>
	public IEnumerator Show () {
		while (true) {
			// Step pattern: the arrow two behind the lit one goes to 0, the next to 0.25, the one
			// just behind to 0.5, and the lit one to 1.
			int alpha1 = 0;
			Color color1 = flecha2.renderer.material.color;
			
			color1.a = (float)alpha1;
			
			flecha2.renderer.material.color = color1;
			
			float alpha2 = 0.25f;
			Color color2 = flecha3.renderer.material.color;
			
			color2.a = (float)alpha2;
			
			flecha3.renderer.material.color = color2;
			
			float alpha3 = 0.5f;
			Color color3 = flecha4.renderer.material.color;
			
			color3.a = (float)alpha3;
			
			flecha4.renderer.material.color = color3;
			
			int alpha4 = 1;
			Color color4 = flecha1.renderer.material.color;
			
			color4.a = (float)alpha4;
			
			flecha1.renderer.material.color = color4;
			
			// Only alpha changes; the RGB read back from the material is written unchanged.
			yield return new WaitForSeconds (0.3f);
			int alpha5 = 0;
			Color color5 = flecha3.renderer.material.color;
			
			color5.a = (float)alpha5;
			
			flecha3.renderer.material.color = color5;
			
			float alpha6 = 0.25f;
			Color color6 = flecha4.renderer.material.color;
			
			color6.a = (float)alpha6;
			
			flecha4.renderer.material.color = color6;
			
			float alpha7 = 0.5f;
			Color color7 = flecha1.renderer.material.color;
			
			color7.a = (float)alpha7;
			
			flecha1.renderer.material.color = color7;
			
			int alpha8 = 1;
			Color color8 = flecha2.renderer.material.color;
			
			color8.a = (float)alpha8;
			
			flecha2.renderer.material.color = color8;
			
			yield return new WaitForSeconds (0.3f);
			int alpha9 = 0;
			Color color9 = flecha4.renderer.material.color;
			
			color9.a = (float)alpha9;
			
			flecha4.renderer.material.color = color9;
			
			float alpha10 = 0.25f;
			Color color10 = flecha1.renderer.material.color;
			
			color10.a = (float)alpha10;
			
			flecha1.renderer.material.color = color10;
			
			float alpha11 = 0.5f;
			Color color11 = flecha2.renderer.material.color;
			
			color11.a = (float)alpha11;
			
			flecha2.renderer.material.color = color11;
			
			int alpha12 = 1;
			Color color12 = flecha3.renderer.material.color;
			
			color12.a = (float)alpha12;
			
			flecha3.renderer.material.color = color12;
			
			yield return new WaitForSeconds (0.3f);
			int alpha13 = 0;
			Color color13 = flecha1.renderer.material.color;
			
			color13.a = (float)alpha13;
			
			flecha1.renderer.material.color = color13;
			
			float alpha14 = 0.25f;
			Color color14 = flecha2.renderer.material.color;
			
			color14.a = (float)alpha14;
			
			flecha2.renderer.material.color = color14;
			
			float alpha15 = 0.5f;
			Color color15 = flecha3.renderer.material.color;
			
			color15.a = (float)alpha15;
			
			flecha3.renderer.material.color = color15;
			
			int alpha16 = 1;
			Color color16 = flecha4.renderer.material.color;
			
			color16.a = (float)alpha16;
			
			flecha4.renderer.material.color = color16;
			
			yield return new WaitForSeconds (0.3f);
		}
	}

}
