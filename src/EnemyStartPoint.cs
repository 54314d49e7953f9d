/*
 * Spawns enemies wave by wave at this object's position from the waves2 array, where each Waves
 * holds WaveConfig entries. Start picks one of two coroutines by GlobalVars.mode. Setup runs every
 * wave in one pass and starts the next wave after delayFactor seconds, or sooner once
 * GlobalVars.enemies is zero. StartUp waits until the field is empty and then runs Setup2 for one
 * wave. Both paths share currentWave, controlTime and GlobalVars.enemies, and both end by setting
 * GlobalVars.isOver and sending "Won" to the object named "Finish".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyStartPoint : MonoBehaviour
{
	/// <summary>
	/// Spawn timer: an enemy appears when it reaches 1, and it is then reset to 0. Both spawn
	/// coroutines share it and it is not cleared between configs, so progress left over from one
	/// config carries into the next.
	/// </summary>
	float controlTime;

	int  waveNo;

	float time;
	public float delayFactor = 10;
	float delayXWave;
	int waveCount;

	public GUIText waveNoText;
	public GUIText waveNoText2;
	
	bool nextWave=false;
	public  GameObject flechas1;
	public  GameObject flechas2;
	public AudioClip mBorn;
	public AudioClip m1Clip;
	public AudioClip m2Clip;
	public AudioClip m3Clip;
	public AudioClip m4Clip;
	public AudioClip m5Clip;
	public AudioClip m6Clip;
	public Waves[] waves2;
	
	GameObject enemy;
		

	
	/// <summary>
	/// Is 0 before the first wave and is incremented at the start of each wave, so during a wave it
	/// is 1-based.
	/// </summary>
	int currentWave=0;
		
	public void  Awake (){
		useGUILayout = false;
	}
	
	// Use this for initialization
	public void  Start (){				
		// Cached total, used for the "current/total" wave text and to detect the final wave.
		waveCount = waves2.Length;
		flechas1.SetActiveRecursively(false);
		if(flechas2 != null) flechas2.SetActiveRecursively(false);
		// Mode 2 spawns all waves on a timer; any other mode spawns one wave each time the field
		// is cleared.
		if(GlobalVars.mode==2)
		StartCoroutine("Setup");
		else
		StartCoroutine("StartUp");	
		
	
		
		
	}
	
	public IEnumerator  Setup (){
		// Spawning does not begin until GlobalVars.canRotate is true, checked once per frame.
		while (!GlobalVars.canRotate)
			yield return null;

		int createdEnemies = 0;
		foreach(Waves wave in waves2 ){				
			currentWave++;
			waveNoText.text = currentWave+"/"+waveCount;	
			waveNoText2.text = waveNoText.text;	
			if(GlobalVars.sound) audio.Play();
			if(currentWave == waveCount) Destroy(Instantiate(Resources.Load("Finalwave"),new Vector3(0.5f,-0.5f,1),Quaternion.identity),2);
			foreach(WaveConfig wConf in wave.waveConfig)			
		    {		
				// From the second wave on, and only if flechas2 is assigned, a coin flip chooses
				// the alternate path for each config, not for each wave.
				if(currentWave>1 && flechas2 != null && Random.value>=0.5f )
				{
					GlobalVars.isAlternPath = true;
					StartCoroutine(ShowFlechas(true));
				}
				else
				{
					GlobalVars.isAlternPath = false;
					StartCoroutine(ShowFlechas(false));
				}
				string monster = wConf.monster+"";
				// When the gate is destroyed, Monster7 entries spawn Monster5 instead, and the
				// later sound switch follows the replaced name.
				if(monster=="Monster7" && GlobalVars.isGateDestroyed) monster = "Monster5";
				while(createdEnemies < wConf.quantity){
					if(controlTime < 1)		{
				    	   	
						// controlTime reaches 1 after about delayXEnemy seconds. currentWave/waveCount
						// is integer division: it is 0 until the last wave and 1 on it, so the
						// difficulty term changes the rate only there.
						controlTime += (1/wConf.delayXEnemy-(currentWave/waveCount)*GlobalVars.difficulty*0.2f) * Time.deltaTime;
				
				    }
				    else {		
						// The frame that spawns adds no time, so each spawn takes one frame longer
						// than the timer alone.
						controlTime = 0;	
						enemy = Instantiate(Resources.Load("Monsters/"+monster), this.transform.position, Quaternion.identity) as GameObject;
						if(GlobalVars.sound) audio.PlayOneShot(mBorn);
						// Enemies spawned within 10 seconds after the time stored in
						// GlobalVars.isHaunted receive "Haunt" with 10.
						if(GlobalVars.isHaunted+10 > Time.time)enemy.SendMessage("Haunt",10);
						if(wConf.armored)enemy.SendMessage("ActiveCasco");	

						// Packs waveCount, currentWave and the config cost into the x, y and z of
						// a Vector3, because SendMessage carries one argument.
						enemy.SendMessage("IncreaseXWave", new Vector3(waveCount,currentWave,wConf.cost));						

						enemy = null;					
						createdEnemies++;						
						// Setup and StartUp both read this counter to decide when the field is
						// clear.
						GlobalVars.enemies++;
				    	
				   }
                 yield return null;
			     }
			  	 
				 // After a config finishes spawning, a clip is chosen by monster name; Monster3
				 // and Monster6 share m3Clip.
				 if(GlobalVars.sound)
				 switch(monster)
				   {
					case "Monster1":
						audio.PlayOneShot(m1Clip); break;
				   	case "Monster2":
						audio.PlayOneShot(m2Clip); break;
				   	case "Monster3":
						audio.PlayOneShot(m3Clip); break;
				   	case "Monster4":
						audio.PlayOneShot(m4Clip); break;
                    case "Monster5":
						audio.PlayOneShot(m5Clip); break;
					case "Monster6":
						audio.PlayOneShot(m3Clip); break;
				   	case "Monster7":
						audio.PlayOneShot(m6Clip); break;
					 default:
						break;
				   }
					
				 // Resets the count so the next config starts from zero.
				 createdEnemies=0;
				 Resources.UnloadUnusedAssets();
		         yield return new WaitForSeconds(wConf.delayNext); //Espacio entre monstruos de una oleada
			  }  
			  createdEnemies=0;
			  // Sets an absolute deadline: the loop below ends at that time or as soon as no
			  // enemies remain, whichever comes first.
			  delayXWave = delayFactor+Time.time;
			  nextWave= true;
			  while(delayXWave-Time.time>0)
				{
					if(GlobalVars.enemies == 0)
					{
						break;						
					}
			  		yield return null;
				}
          }
		  // After the last wave, the win is only declared once every enemy is gone.
		  while(GlobalVars.enemies>0)
			yield return null;
		GlobalVars.isOver = true;
		yield return new WaitForSeconds(1);
		GameObject.Find("Finish").SendMessage("Won");      
	  	
				
	}
	
	public IEnumerator  StartUp (){
		while(true)
		{
	   		  if(!GlobalVars.canRotate)
						yield return null;
				else { 					
					if(GlobalVars.enemies == 0)	{
						if(currentWave  < waveCount){							    		
							// Yielding on the started coroutine pauses StartUp until Setup2 has
							// spawned the whole wave. The loop then waits for zero enemies again.
							yield return StartCoroutine(Setup2());
						}
						else {
							// The isOver check and the break make sure "Won" is sent at most once.
							if(!GlobalVars.isOver)
							{
							 	GlobalVars.isOver =true;						
								yield return new WaitForSeconds(1);
								GameObject.Find("Finish").SendMessage("Won");
							 	break;
							}						   
						}				
					}
				}
				yield return null;	   		
		}		
		
	}
	
	public IEnumerator  Setup2 (){
		
		
		currentWave++;
		int createdEnemies = 0;	
		waveNoText.text = currentWave+"/"+waveCount;
		waveNoText2.text = waveNoText.text;	
		if(GlobalVars.sound) audio.Play();
		// Level1 and Level7 share the startShowed flag, so after one hint has been shown, neither
		// is shown again.
		if(game.levelName == "Level1" && !GlobalVars.startShowed && GlobalVars.mode == GlobalVars.MODE.Classic)
		{
			Destroy(Instantiate(Resources.Load("StartHelp"),new Vector3(1.4f,0.16f,-1.8f),Quaternion.identity),4);			
			GlobalVars.startShowed = true;
		}
		if(game.levelName == "Level7" && !GlobalVars.startShowed && GlobalVars.mode == GlobalVars.MODE.Classic)
		{
			Destroy(Instantiate(Resources.Load("BothHelp"),new Vector3(-0.08f,0.45f,-3.3f),Quaternion.identity),4);			
			GlobalVars.startShowed = true;
		}
		if(currentWave == waveCount) Destroy(Instantiate(Resources.Load("Finalwave"),new Vector3(0.5f,-0.5f,1),Quaternion.identity),2);
		
		// currentWave has already been incremented, so wave 1 reads index 0.
		foreach(WaveConfig wConf in waves2[currentWave-1].waveConfig)
		
	    {
				if(currentWave>1 && flechas2 != null && Random.value>=0.5f )
				{
					GlobalVars.isAlternPath = true;
					StartCoroutine(ShowFlechas(true));
				}
				else
				{
					GlobalVars.isAlternPath = false;
					StartCoroutine(ShowFlechas(false));
				}
				string monster = wConf.monster+"";
				if(monster=="Monster7" && GlobalVars.isGateDestroyed) monster = "Monster5";
				while(createdEnemies < wConf.quantity){
					if(controlTime < 1)		{
				    	   	
						// Same timer as in Setup, without the final-wave difficulty term.
						controlTime += 1/wConf.delayXEnemy * Time.deltaTime;
				
				    }
				    else {		
						controlTime = 0;	
						enemy = Instantiate(Resources.Load("Monsters/"+monster), this.transform.position, Quaternion.identity) as GameObject;
						if(GlobalVars.sound) audio.PlayOneShot(mBorn);
						if(GlobalVars.isHaunted+10 > Time.time)enemy.SendMessage("Haunt",10);
						if(wConf.armored)enemy.SendMessage("ActiveCasco");	

						enemy.SendMessage("IncreaseXWave", new Vector3(waveCount,currentWave,wConf.cost));						

						enemy = null;					
						createdEnemies++;						
						GlobalVars.enemies++;
				    	
				   }
                 yield return null;
			     }
			  	 
				 if(GlobalVars.sound)
				 switch(monster)
				   {
					case "Monster1":
						audio.PlayOneShot(m1Clip); break;
				   	case "Monster2":
						audio.PlayOneShot(m2Clip); break;
				   	case "Monster3":
						audio.PlayOneShot(m3Clip); break;
				   	case "Monster4":
						audio.PlayOneShot(m4Clip); break;
                    case "Monster5":
						audio.PlayOneShot(m5Clip); break;
					case "Monster6":
						audio.PlayOneShot(m3Clip); break;
				   	case "Monster7":
						audio.PlayOneShot(m6Clip); break;
					 default:
						break;
				   }
					
				 createdEnemies=0;
				 Resources.UnloadUnusedAssets();
		         yield return new WaitForSeconds(wConf.delayNext); //Espacio entre monstruos de una oleada
			  }  
			
	}
	
	
	/// <summary>
	/// True shows flechas2 and false shows flechas1, each for four seconds and then hidden.
	/// </summary>
	public IEnumerator  ShowFlechas (bool flag){
		if(flag){
		flechas2.SetActiveRecursively (true);
		yield return new WaitForSeconds (4);
		flechas2.SetActiveRecursively (false);
		}
		else{
		flechas1.SetActiveRecursively (true);
		yield return new WaitForSeconds (4);
		flechas1.SetActiveRecursively (false);
		}
		
	}
}
