using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour                       //AQUI SÓLO SE RIGE EL MENÚ PRINCIPAL
{
 public GUITexture play;					//LA VARIABLES NECESARÍAS PARA IDENTIFICAR LOS ENLACES
 public GUITexture credits;
 public Texture2D splay;
 public Texture2D scredits;
 private Texture2D oplay;
 private Texture2D ocredits;
 private AudioClip click;
 

	 /// <summary>
	 /// WaitForSeconds runs on scaled time, so a scene entered with timeScale at 0 would never show
	 /// the buttons in Menu.
	 /// </summary>
	 public void Awake () {					
		useGUILayout = false;				//QUITAMOS EL GUILAYOUT
		Time.timeScale = 1.0f; 				//REVIVIMOS LA ESCENA
	 	
	 	Screen.sleepTimeout = SleepTimeout.NeverSleep;			//QUE NO SE APAGUE LA PANTALLA
		
		// A texture limit of 2 draws textures at a quarter size. Widths from 855 to 1500 keep the
		// default settings.
		if(Screen.width <= 854)				//SI LA RESOLUCIÓN ES BAJA
			QualitySettings.masterTextureLimit = 2;			//RELAJAMOS LAS TEXTURAS
		else if(Screen.width > 1500)						//SI LA RESOLUCIÓN ES MUY ALTA
			QualitySettings.antiAliasing = 2;				//ACTIVAMOS EL ANTIALIASING
	 }
	 
	 public void Start () {
		// These casts throw if the button texture is not a Texture2D. The originals are read
		// before the buttons are hidden.
		oplay = (Texture2D)play.texture;			//ANOTAMOS EL CONTENIDO DE LOS BOTONES
		ocredits = (Texture2D)credits.texture;	
		
		play.gameObject.active = false;				//LOS OCULTAMOS
		credits.gameObject.active = false;
		
		click = (AudioClip)Resources.Load("SelectClick");		//CARGAMOS EL SONIDO DEL BOTÓN
		StartCoroutine("Menu");			//INVOCAMOS LA FUNCIÓN PARA HACER APARECER LOS BOTONES
 
		// A missing Music key reads as 0, so music is on by default.
		if(PlayerPrefs.GetInt("Music") == 0)		//SI LA MÚSICA ESTÁ ACTIVADA
			audio.Play();							//LA REPRODUCIMOS
	 }

     public void Update() {
 		// Touches are ignored while a banner is loaded, but Escape still quits.
 		if( BannerSysVars.loadedBanner == false )		//SI NO HAY UN BANNER CARGADO
		{
     		PlayerMouseControl();	//CONTROLAMOS EL RATON 
 		}
 		
 		if(Input.GetKeyDown(KeyCode.Escape))		//LO MISMO SI PULSAMOS BOTON DE BACK EN ANDROID
			Application.Quit();
     }
     
     /// <summary>
     /// Buttons are hidden until Menu activates them, hence the active checks. A Credits window
     /// already open is detected by its clone name, so renaming that resource breaks the check.
     /// Play only loads on release over the button, so sliding off cancels it.
     /// </summary>
     public void PlayerMouseControl() { 					//AQUI CONTROLAMOS EL TOCE DE LOS BOTONES
     	if(Input.GetMouseButtonDown(0)) {						//SI HEMOS TOCADO EN LA PANTALLA
     		if(play.gameObject.active)							//SI EL BOTÓN PLAY ESTÁ ACTIVO
	     		if(play.HitTest(Input.mousePosition))			//SI EL TOQUE HA SIDO SOBRE EL BOTÓN
	     			if(GameObject.Find("Credits(Clone)")==null)	//Y LA VENTANA DE CRÉDITOS NO ESTÁ ABIERTA
	     			{
			     		play.texture = splay;					//FUNDIMOS EL BOTÓN
			     	
			     		if(GlobalVars.sound)
			     			audio.PlayOneShot(click);
	     			}
     		
     		if(credits.gameObject.active)		//SI EL BOTÓN DE CRÉDITOS ESTÁ ACTIVO
		     	if(credits.HitTest(Input.mousePosition))		//Y EL TOQUE HA SIDO SOBRE EL BOTÓN
		     		if(GameObject.Find("Credits(Clone)")==null)	//Y LA VENTANA DE CRÉDITOS NO ESTÁ ABIERTA
		     		{
		     			credits.texture = scredits;				//FUNDIMOS EL BOTÓN
		     			
		     			if(GlobalVars.sound)
		     				audio.PlayOneShot(click);
		     		
		     			Instantiate(Resources.Load("Credits"),new Vector3(0.5f,-1,9),Quaternion.identity);
		     		}
		     }
     	
     	else if(Input.GetMouseButtonUp(0)) {				//CUANDO LEVANTAMOS EL DEDO DE LA PANTALLA
     		// Both textures are restored wherever the finger is lifted.
     		play.texture = oplay;									//DEJAMOS LOS BOTONES COMO ESTABAN	
     		credits.texture = ocredits;
     	
     		if(play.gameObject.active)							//SI EL BOTÓN PLAY ESTÁ ACTIVO
	     		if(play.HitTest(Input.mousePosition))			//SI EL CONTROLADOR ESTÁ SOBRE EL BOTÓN
	     			Application.LoadLevel("Levels");			//IR AL MENÚ DE NIVELES
     	}
     }	
     
     /// <summary>
     /// Play appears 2 s after Start and Credits 1 s later.
     /// </summary>
     public IEnumerator Menu()					//AQUÍ PROVOCAMOS QUE APAREZCAN LOS BOTONES READY
     {
     	yield return new WaitForSeconds(2);					//CUANDO FUNDA LA ANIMACIÓN
		
		play.gameObject.active = true;				//ACTIVAMOS EL BOTÓN PLAY
     	iTween.PunchPosition(play.gameObject,iTween.Hash("y",0.4f,"time",1));
		     	
     	yield return new WaitForSeconds(1);
     	
     	credits.gameObject.active = true;			//ACTIVAMOS EL BOTÓN DE CRÉDITOS
     	iTween.PunchPosition(credits.gameObject,iTween.Hash("y",0.3f,"time",1));
     }
}
