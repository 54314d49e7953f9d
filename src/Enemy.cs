using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Enemy walking a path: tracks health, shows a health bar for one second after each hit, reacts to
/// traps and spells, and pays enemyValue gold when killed or dropped in a hole.
/// </summary>
public class Enemy : MonoBehaviour
{
	//Atributos de la clase Monstruo
	public float health;
	private float healthFactor=1f;
	public float mSpeed;
	private int enemyValue;
	//efecto de texto que muestra el premio al matarlo
	public GameObject floatText;
	//a quien se le va a dar el spirit
	public string spirit;
	//a partir de aqui son atributos necesarios para la realizacion de la barra
	public Vector2 pos = new Vector2(20,40);//posición de la barra
	public Vector2 size = new Vector2(60,20);//tamaño de la barra
	public Texture2D progressBarEmpty;//textura vacía
	public Texture2D progressBarFull;//textura llena
	private GameObject selected;
	/// <summary>
	/// Fraction of the path covered, from 0 to 1; 1 is the end of the path.
	/// </summary>
	private float percent = 0.001f;//para saber si el monstruo ha llegado al Genius o no y por donde va en el path
	private bool stop;
	private Material orgMat;
	private Transform myTransform;
	private Camera myCamera;
	private int orgHealth;
	private Vector2 fullsize;
	private float controlTime;
	private AudioClip vaiS;
	private AudioClip vuiS;
	//la propiedad factor de cada arma que indica el % de daño que le hace a cada enemigo
	public float hammerFactor;
	public float arbaletFactor;
	public float laserFactor;
	public float catapultFactor;

	//flag para los sonidos
	private bool mekerku;
	//cuerpo del objeto para las texturas de los efectos impuestos por el user al monstruo
	public GameObject body;

	public GameObject casco;

	//funciones de Unity


	public void Awake ()
	{
		myTransform = transform;
		myCamera = Camera.main;
		useGUILayout = false;
		casco.active=false;
	}

	public void Start () 
	{
		//Para parar a losmonstruos antes de que se muevan, regular la velocidad y crear los paths
		fullsize=size;//la barra de vida en pantalla
		// Captured once in Start, so the bar and Raise measure against the health at spawn, after
		// any IncreaseXWave call made before Start.
		orgHealth=(int)health;//la vida del monstruo
		//para los sonidos y y la barra
		controlTime=Time.time;
		if(GlobalVars.mode==2)mSpeed=0.7f;
		// Speed is scaled by path length so a longer path takes longer; with 60 points and mSpeed
		// 1 this gives 0.5.
		mSpeed= (30f/game.path.Length)*mSpeed;
		if(GlobalVars.level==2)mSpeed+=0.2f;
		vaiS=Resources.Load("Vai")as AudioClip;
		vuiS=Resources.Load("Vui")as AudioClip;
		// Difficulty 2 gives 1.4, difficulty 3 gives 2.1; at 1 or less it stays 1.
		if(GlobalVars.difficulty>1) healthFactor=GlobalVars.difficulty*.7f;

		if(this.gameObject.name =="Monster7(Clone)" || GlobalVars.isGateDestroyed || GlobalVars.isAlternPath)
		{
			if(game.path2!=null)
			{
				StartCoroutine("Walk",game.path2);
			}
			else StartCoroutine("Walk",game.path);
		}
		else StartCoroutine("Walk",game.path);
	}

	//me dice por donde se va moviendo el enemigo
	public IEnumerator Walk(Vector3[] path)
	{
		while (true)
		{
			if (!GlobalVars.isOver && !stop)
			{
				// Die is started every frame while health is 0 or less; the "Died" tag in Die
				// makes later calls do nothing.
				if (health <= 0) StartCoroutine (Die (true));
				else
				{
					if (percent < 1) 
						percent += (mSpeed * Time.deltaTime /100);
					else percent = 1;
					iTween.PutOnPath (myTransform, path, percent);
					// Looks a small step ahead on the path so the model faces where it walks.
					myTransform.LookAt (iTween.PointOnPath (path, percent + 0.001f));
				}
			}
			yield return null;
		}
	}
	
	//pinta la barra sobre el monstruo
	public void OnGUI()
	{
		if (health < orgHealth && health > 0) 
		{
			// The bar is drawn only within one second of the last controlTime update, which every
			// hit refreshes.
			if(Time.time - controlTime <= 1 && Time.timeScale > 0)
			{
				pos=myCamera.WorldToScreenPoint(myTransform.position);
				pos.x=pos.x-fullsize.x*0.5f;
				pos.y=Screen.height-pos.y-15;
				// Full width times the health fraction: 60 wide at half health gives 30.
				size.x=(fullsize.x*health)/orgHealth;
				GUI.DrawTexture(new Rect(pos.x,pos.y,fullsize.x,fullsize.y),progressBarEmpty);
				GUI.DrawTexture(new Rect(pos.x,pos.y,size.x,size.y),progressBarFull);
			}
		}
	}

	public void RestHealthLaser(float damage)
	{
		health-=damage*laserFactor;
		controlTime = Time.time;		
	}

	//metodo para restar la vida del monstruo
	public void  RestHealth (float damage, int weaponType) 
	{
		// Only types 1 and 2 do damage; any other type only refreshes the bar timer.
		if(weaponType == 1) health -= damage*catapultFactor;
		else if(weaponType == 2) health-=damage*hammerFactor;
		controlTime = Time.time;
	}
	//metodo para restar la vida del monstruo
	public void  RestRocketHealth (float damage) 
	{
		health-=damage*arbaletFactor;
		controlTime = Time.time;
		// A scale above 1 means a ShowVaiVui is still running, so a new one is not started.
		if(myTransform.localScale.x<=1)StartCoroutine(ShowVaiVui());
	}

	//cuando se activa una trampa
	public void OnTriggerEnter (Collider col) 
	{
		//si es el martillo
		if(col.transform.tag == "Chaguch")
		{
			RestHealth(150,2);
			StartCoroutine(ShowVaiVui());
			if(GlobalVars.sound)audio.PlayOneShot(Resources.Load("HammerEffect")as AudioClip);
		}
		//si es el otro efecto de ataque de las trampas
		else if(col.transform.tag=="Explotion")
		{

			string explotionName =col.transform.name;

			if(explotionName=="Explotion1")RestHealth(200,1);
			else if(explotionName=="Explotion2")RestHealth(350,1);
			else if(explotionName=="Explotion3")RestHealth(450,1);
			StartCoroutine(ShowVaiVui());
		}
		//el maldito lightning
		else if(col.transform.tag == "SuperPower")
		{
			health=0;//mata directamente
			StartCoroutine(ShowVaiVui());
			//puede jugar o no el sonido segun si lo piden o no
			if(GlobalVars.sound)col.transform.gameObject.SendMessage("PlayClip");
		}
		//distintas casillas para el pozo
		else if(col.transform.tag == "Hole")
		{
			StartCoroutine(Fall());
		}
		//el final del path es la puerta del genius
		else if(col.transform.tag == "Finish")
		{
			col.SendMessage("SetFlag");
			Destroy(this.gameObject);
		}
		//para el monstruo 7
		else if((myTransform.name =="Monster7(Clone)")&& col.transform.name=="Gates")
		{
			Instantiate(Resources.Load("SmallExplotion"),myTransform.position,myTransform.rotation);
			Instantiate(Resources.Load("BlueBlood"),myTransform.position,myTransform.rotation);
			Destroy(this.gameObject);
			col.transform.gameObject.SendMessage("RestHealth");
		}
	}
	//para que el monstruo se caiga (agujero)
	public IEnumerator Fall() 
	{
		stop=true;
		animation.Stop();
		// Gold is paid here directly; Die is not reached once stop is set, so it is not paid
		// twice.
		game.cash+=enemyValue;
		Destroy(this.gameObject, 0.5f);
		mekerku=false;
		StartCoroutine(ShowVaiVui());
		// Sinks every frame until the delayed Destroy half a second later ends the coroutine.
		while (true)
		{
			float newY=myTransform.position.y -0.01f;
			myTransform.position = new Vector3(myTransform.position.x, newY, myTransform.position.z);
			yield return null;
		}
	}
	//para matar al monstruo
	public IEnumerator Die (bool flag) 
	{
		if(this.gameObject.tag != "Died")
		{		
			game.cash+=enemyValue;//gana oro el player
			// The collider is removed so no other trigger reaches a dying enemy.
			Destroy(this.gameObject.collider);//destruye la capsula para que no haya choques
			animation.CrossFade("die");//haz la animacion de morir
			this.gameObject.tag = "Died";
			yield return new WaitForSeconds(1.5f);
			Destroy(this.gameObject);
		}
	}
	//para que le afecte el hechizo Necroman
	public IEnumerator Raise() 
	{
		float startTime = Time.time;
		Renderer render = body.renderer;//para cambiar el material del cuerpo
		controlTime=Time.time;
		orgMat = render.material;
		render.material = Resources.Load("embrujado")as Material;
		render.material.SetColor("_Color", Color.yellow);
		while (Time.time - startTime <= 2) 
		{
			// Loses a quarter of spawn health each second for two seconds, half of it in all.
			health -= orgHealth * 0.25f * Time.deltaTime;
			controlTime=Time.time;
			yield return null;
		}
		render.material = orgMat;
		orgMat=null;
		Instantiate(Resources.Load(spirit),myTransform.position, myTransform.rotation);
		Instantiate(Resources.Load("Lightbeams"),myTransform.position, myTransform.rotation);		
	}				
	
	public IEnumerator Haunt (int delay) 
	{		
		Renderer render = body.renderer;
		orgMat = render.material;
		render.material = Resources.Load("embrujado")as Material;
		mSpeed *=0.5f;
		animation["walk"].speed = 0.5f;
		// Waits until GlobalVars.isHaunted plus delay, measured from now.
		yield return new WaitForSeconds(GlobalVars.isHaunted - Time.time + delay);
		render.material = orgMat;
		// Doubling undoes the halving above only if mSpeed was not changed in between.
		mSpeed *= 2;
		animation["walk"].speed = 1;
		orgMat = null;
	}
	//para que aumente la dificultad cuando se triplique el player
	public void  IncreaseXWave (Vector3 waves) 
	{
		// Adds 80 * waves.y * healthFactor; with waves.y 3 and factor 1 that is 240.
		health+=(waves.y*0.1f*400*healthFactor)*2;
		if(GlobalVars.level==1)health-=health*0.2f;
		mSpeed+=(waves.y/waves.x)*GlobalVars.difficulty*0.3f;
		// waves.z is the base gold, scaled by extraGold and rounded to the nearest whole coin.
		enemyValue=(int)Mathf.Round(waves.z*GlobalVars.extraGold);
	}
	//cambia la vida, usado en el modo 2 vs 2
	public void  SetHealth (float h) 
	{
		health=h;
		controlTime=Time.time;
	}

	public void ResetTime()
	{
		controlTime=Time.time;
		if(selected==null)
		{
			selected=Instantiate(Resources.Load("MonsterSelected")as GameObject,myTransform.position,Quaternion.identity) as GameObject;//creo el recuadro del monstruo seleccionado
			selected.transform.parent=myTransform;//pongo el recuadro de hijo para que me lo lleve 
			Destroy(selected,1);
		}
	}

	public IEnumerator ShowVaiVui()
	{
		// Calls alternate: one plays a sound, the next shows the text effect.
		if(mekerku)
		{
			Instantiate(Resources.Load("VaiVui"),new Vector3(myTransform.position.x,myTransform.position.y+0.2f,myTransform.position.z),Quaternion.identity);
			mekerku=false;
		}
		else
		{
			mekerku=true;
			if(!audio.isPlaying && GlobalVars.sound)
			{
				if(Random.value<0.5f)audio.PlayOneShot(vaiS);
				else audio.PlayOneShot(vuiS);
			}
		}
		myTransform.localScale=new Vector3(1.2f,1.2f,1.2f);
		yield return new WaitForSeconds(.25f);
		myTransform.localScale=Vector3.one;
	}

	public void OnDestroy () 
	{		
		// Runs on every destroy, hole, finish and gate included, so the counter drops once per
		// enemy.
		GlobalVars.enemies--;//desacounter al ser matado
	}

	public void ActiveCasco ()
	{
		// Doubles current health, not spawn health, so the bar fraction can go above one.
		health+=health;
		casco.active=true;
	}
}
