using System.Collections;
using UnityEngine;

/// <summary>
/// Camera shake on "SuperCam": a short random shake, then the camera goes back where it was.
/// </summary>
public class AgitaCam : MonoBehaviour {
	public float duracion = 0.3f;
	public float fuerza = 0.4f;
	Vector3 posOriginal;
	bool agitando;

	public void Agita(){
		if (!agitando){
			posOriginal = transform.localPosition;
		}
		StopAllCoroutines();
		StartCoroutine(Zumba());
	}

	IEnumerator Zumba(){
		agitando = true;
		float fin = Time.time + duracion;
		while (Time.time < fin){
			transform.localPosition = posOriginal + Random.insideUnitSphere * fuerza;
			yield return null;
		}
		transform.localPosition = posOriginal;
		agitando = false;
	}
}
