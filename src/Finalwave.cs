/*
 * Moves its object to y = 0.5 over one second with iTween as soon as it starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Finalwave : MonoBehaviour
{

	// Use this for initialization
    public void  Start (){		
		Valod();
	}
	public void  Valod (){
		iTween.MoveTo(gameObject, (new Hashtable(){{"y",0.5f},{"time",1}}));		
	}
	
}
