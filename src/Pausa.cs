using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Pausa : MonoBehaviour              //AQUI CONTROLAMOS LOS BOTONES DE LA VENTANA PAUSA
{
 public GUITexture resume;
 private Texture aresume;
 public Texture sresume;
 public GUITexture menu;
 private Texture amenu;
 public Texture smenu;
 public GUITexture restart;
 private Texture arestart;
 public Texture srestart;
 public GUITexture music;
 private Texture music_on;
 public Texture music_off;
 public GUITexture sound;
 private Texture sound_on;
 public Texture sound_off;
 private AudioClip click;

 public void Start ()						//EN EL START SE CARGAN LOS SONIDOS DE LOS BOTONES CLICK
 {
 	click = Resources.Load("SelectClick") as AudioClip;
 	music_on = music.texture;
 	sound_on = sound.texture;
 	
 	// 0 means on and any other value means off; a missing key counts as on.
 	if(PlayerPrefs.GetInt("Music")!=0)		//SI LA MÚSICA ESTÁ DESACTIVADA PONEMOS EL ICONO DE DESACTIVADA
 		music.texture = music_off;
 	
 	if(PlayerPrefs.GetInt("Sound")!=0)		//SI EL SONIDO ESTÁ DESACTIVADO PONEMOS EL ICONO DE DESACTIVADO
 		sound.texture = sound_off;
 	
 	aresume = resume.texture;
 	arestart = restart.texture;
 	amenu = menu.texture;
 	
    StartCoroutine(Valod());
 }
 
     public IEnumerator Valod()							//PARA HACER APARECER LA VENTANA DE PAUSA, LA HACEMOS SUBIR
	 {
	 iTween.MoveTo(gameObject,iTween.Hash("y",0.5f,"time",0.50f));
	 yield return new WaitForSeconds(0.50f);
	 // The pause comes after the 0.5 s rise, because a wait on scaled time would never end at
	 // timeScale 0.
	 Time.timeScale = 0;				//PONEMOS EN PAUSA LA ESCENA
	 }
	 
 public void Update() { 					//CONTROL DEL TOQUE EN PANTALLA
		PlayerMouseControl();
	}
	
 public void PlayerMouseControl() {
 	if (Input.GetMouseButtonDown (0)) {						//SI TOCAS LA PANTALLA
 		// In this else-if chain only the first button hit is handled on each touch.
 		if(resume.HitTest(Input.mousePosition))				//SI HAS TOCADO EL IDÜCONO CONTINUAR LA PARTIDA
		{
			resume.texture = sresume;							//FUNDIMOS EL BOTÓN
			
			if(GlobalVars.sound)
				audio.PlayOneShot(click);
			
			// The parent must handle UnPause.
			transform.parent.gameObject.SendMessage("UnPause");
			Destroy(gameObject,0.2f);
		}	
		
		else if(restart.HitTest(Input.mousePosition))		//SI HAS TOCADO EL ICONO REINICIAR NIVEL
		{
			restart.texture = srestart;							//FUNDIMOS LE BOTON
			
			if(GlobalVars.sound)
				audio.PlayOneShot(click);
			
			// The scene to be loaded must not start frozen, so time is restored first.
			Time.timeScale = 1;
			Resources.UnloadUnusedAssets();						//VACIAMOS LA MEMORIA
			Application.LoadLevel(Application.loadedLevel);		//REINICIAMOS LA ESCENA
		}	
		
		else if(menu.HitTest(Input.mousePosition))			//SI HAS TOCADO EL ICONO VOLVER AL MENÚ DE NIVELES
		{
			menu.texture = smenu;								//FUNDIMOS EL BOTÓN
			
			if(GlobalVars.sound)
				audio.PlayOneShot(click);
			
			Time.timeScale = 1;	
			Resources.UnloadUnusedAssets();						//VACIAMOS LA MEMORIA
			Application.LoadLevel("Levels");					//CARGAMOS EL MEMÚ DE NIVELES
		}
		
		else if(music.HitTest(Input.mousePosition))						//SI HAS TOCADO EL ICONO DE MÚSICA
			if(PlayerPrefs.GetInt("Music")!=0)							//SI LA MUSICA ESTABA DESACTIVADA
			{
				// A toggle writes 0 for on and 1 for off, matching the reads in Start.
				PlayerPrefs.SetInt("Music",0);							//LA ACTIVAMOS
				music.texture = music_on;
				Camera.main.audio.Play();
			}
			else														//SI LA MUSICA ESTABA ACTIVADA
			{
				PlayerPrefs.SetInt("Music",1);							//LA DESACTIVAMOS
				music.texture = music_off;
				Camera.main.audio.Stop();
			}
		
		else if(sound.HitTest(Input.mousePosition))						//SI HAS TOCADO EL ICONO DE SONIDO
			if(PlayerPrefs.GetInt("Sound")!=0)							//SI EL SONIDO ESTABA DESACTIVADO
			{
				PlayerPrefs.SetInt("Sound",0);							//LO ACTIVAMOS
				sound.texture = sound_on;
				// The click checks read GlobalVars.sound, so the change takes effect at once.
				GlobalVars.sound = true;
			}
			else														//SI EL SONIDO ESTABA ACTIVADO
			{
				PlayerPrefs.SetInt("Sound",1);							//LO DESACTIVAMOS
				sound.texture = sound_off;
				GlobalVars.sound = false;
			}		
	 }
 	
 	else if (Input.GetMouseButtonUp (0)) {							//AL LEVANTAR EL DEDO DE LA PANTALLA
 		// The music and sound icons show their state, so they are not reset.
 		resume.texture = aresume;									//DEJAMOS LOS BOTONES COMO ESTABAN
 		restart.texture = arestart;
 		menu.texture = amenu;
 	}	
 }
}
