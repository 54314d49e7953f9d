using UnityEngine;
using System.Collections;

[System.Serializable]
public class Mano : MonoBehaviour              //AQUI CONTROLAMOS SÖLO LAS MANOS QUE RELATAN NIIVEL DESCUBIERTO
{
	 public bool isZoom;		//VARIABLES PARA IDENTIFICAR QUÉ MANO HAGO APARECER 
	 public bool isTap;
	 public Texture zoomin;
	 private Texture zoomout;
	
	/// <summary>
	/// isZoom wins when both flags are set; with neither set the hand slides side to side and then
	/// destroys itself.
	/// </summary>
	public void Start()						//AQUI DECIDO QUE MANO HAGO APARECER EN FUNCIÓN DE LAS VARIABLES
	{
	 if(isZoom)		
	 {
	   // The starting texture is saved before Zoom swaps it, so the alternation can return to it.
	   zoomout = guiTexture.texture;					//si la mano es de zoom
	   StartCoroutine(Zoom());							//la hace aparecer
	 }
	 else if(isTap)											//si la mano es de tap
	  {
	    StartCoroutine(Tap());							//la hace aparecer
	  }
	  else													//si no es de zoom ni de tap
	  {
	   StartCoroutine(Valod());								//la deja en el sitio
	  }
	}


    /// <summary>
    /// Each wait equals the tween time, so one move ends before the next begins; the hand is gone
    /// after 3 s.
    /// </summary>
    public IEnumerator Valod()							//AQUI LAS MANOS SE SITUAN EN EL SITIO, SE MUEVEN DE LADO A LADO Y DESAPARECEN
	{
	 iTween.MoveTo(gameObject,iTween.Hash("y",0.23f,"time",0.50f));
	 yield return new WaitForSeconds(0.50f);
	 iTween.MoveTo(gameObject,iTween.Hash("x",0.70f,"time",1));
	 yield return new WaitForSeconds(1);
	 iTween.MoveTo(gameObject,iTween.Hash("x",0.30f,"time",1.50f));
     yield return new WaitForSeconds(1.50f);
     Destroy(gameObject);
	}

    /// <summary>
    /// Six 0.75 s waits, about 4.5 s, ending on zoomin; SetTap is sent to the main camera before
    /// the hand is removed.
    /// </summary>
    public IEnumerator Zoom()						//LAS MANOS DE ZOOM SE SITÚAN EN EL SITIO Y TOCAN ALTERNATIVAMENTE EL ÍCONO DE ZOOM
	{
	  yield return new WaitForSeconds(0.75f);
	  guiTexture.texture = zoomin;
	  yield return new WaitForSeconds(0.75f);
	  guiTexture.texture = zoomout;
	  yield return new WaitForSeconds(0.75f);
	  guiTexture.texture = zoomin;
	  yield return new WaitForSeconds(0.75f);
	  guiTexture.texture = zoomout;
	  yield return new WaitForSeconds(0.75f);
	  guiTexture.texture = zoomin;
	  yield return new WaitForSeconds(0.75f);
	  Camera.main.SendMessage("SetTap");   //AQUI SE ABRE UNA NUEVA VENTANA INFORMATIVA
	  Destroy(gameObject);
	}
	
	/// <summary>
	/// Blink sequence of 5 s in total (six 0.5 s waits plus one 2 s pause), ending hidden.
	/// </summary>
	public IEnumerator Tap()			//ESTAS MANOS SÓLO ENSEÑAN DONDE HAY QUE TOCAR ALTERNATIVAMENTE
	{
	 yield return new WaitForSeconds(0.50f);   
      guiTexture.enabled = false;
      yield return new WaitForSeconds(0.50f);
      guiTexture.enabled = true;
      yield return new WaitForSeconds(0.50f);
      guiTexture.enabled = false;
      yield return new WaitForSeconds(2);
      guiTexture.enabled = true;
      yield return new WaitForSeconds(0.50f);
      guiTexture.enabled = false;
      yield return new WaitForSeconds(0.50f);
      guiTexture.enabled = true;
      yield return new WaitForSeconds(0.50f);
      guiTexture.enabled = false;
      Destroy(gameObject);
	}
}
