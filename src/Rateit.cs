using UnityEngine;

[System.Serializable]
public class Rateit : MonoBehaviour		//SCRIPT PARA LA VENTANA RATEIT
{
 public GUITexture rate;			//LAS VARIABLES NECESARIAS PARA IDENTIFICAR LOS BOTONES
 public GUITexture cancel;
 
 /// <summary>
 /// The window slides to y 0.5 over 0.5 s. Touches work during the slide.
 /// </summary>
 public void Start ()								//EN EL START SE HACE APARECER LA VENTANA
 {
    iTween.MoveTo(gameObject,iTween.Hash("y",0.5f,"time",0.50f));		//CON LAS FUNCIONES DE ITWEEN
 }
 
 public void Update() { 					//PARA CONTROLAR EL TOQUE DE LOS BOTONES
		PlayerMouseControl();
	}
	
 public void PlayerMouseControl() {					//PARA TOCAR EN LOS BOTONES SEGÚN EL CASO
 if(Input.GetMouseButtonDown(0))					//SI HAS TOCADO LA PANTALLA
 {
 	// Each null check lets the window work with that button unassigned. Rate is checked first.
 	if(rate!=null && rate.HitTest(Input.mousePosition))		//Y EXISTE EL BOTON DE ENLACE Y HAS TOCADO SOBRE EL
 	{
 	   // The market: scheme opens the store app on Android.
 	   Application.OpenURL("market://details?id=YOUR_APP_ID");			//TE LLEVA AL ANDROID MARKET
 	   Destroy(gameObject);													//Y SE DESTRUYE
 	}
 
 	else if(cancel!=null && cancel.HitTest(Input.mousePosition))	//Y EXISTE EL BOTON CANCEL Y HAS TOCADO SOBRE EL
 	{
 	   Destroy(gameObject);									//SE DESTRUYE
 	}
 }
 }	
}
