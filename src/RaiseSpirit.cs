using UnityEngine;
using System.Collections;

[System.Serializable]
public class RaiseSpirit : MonoBehaviour {

	public void Start () {
		StartCoroutine("Raise");
	}
	
	public IEnumerator Raise()
	{
		float startTime = Time.time;
		
		Renderer renderer = GetComponentInChildren<Renderer>();		//NECESITAMOS QUE EL FANTASMA CAMBIE DE COLOR ALPHA
		
		Quaternion rotation = transform.rotation;							//QUE SE COLOQUE EN LA POSICIÓN CORRECTA
		Vector3 angles = rotation.eulerAngles;
		angles.x = 270;
		rotation.eulerAngles = angles;
		transform.rotation = rotation;
		
		Vector3 position = transform.position;									//QUE SE COLOQUE UN POCO A LA IZQUIERDA
		position.x -= 0.05f;
		transform.position = position;
		
		// The steps run per frame, not per second: at 60 fps the ghost rises 1.2 units, and alpha
		// starting at 1 reaches 0 after 100 frames.
		while(Time.time - startTime < 2)										//Y DURANTE 2 SEGUNDOS
		{
		position = transform.position;									//QUE SUBA
		position.y += 0.01f;
		transform.position = position;
		Color color = renderer.material.color;								//QUE PIERDA OPACIDAD
		color.a -= 0.01f;
		renderer.material.color = color;
		yield return null;
		}
		
		Destroy(gameObject);											//Y QUE SE AUTODESTRUYA
	}
}
