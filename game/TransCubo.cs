/*
 * Moves the object to end half a second after it is enabled, starting from ini unless BajoRecto is
 * set. It waits three seconds there and then deactivates. Pause and play events stop and restart
 * the move.
 */
using System.Collections;
using UnityEngine;
public class TransCubo : MonoBehaviour{
	public Transform ini;
	public Transform end;
	public float speed;
	public bool BajoRecto;
	void OnEnable(){
		if (!BajoRecto){
			transform.position = ini.position;
		}		
		StartCoroutine(MoveTo(end));
		gameObject.layer= UnityConstants.Layers.Balas;
		GestorCosas.EnPausa +=enPausa;
		GestorCosas.Jugando +=enJuego;
	}
	IEnumerator MoveTo(Transform destino){
		yield return new WaitForSeconds(0.5f);
		while (Vector3.Distance(transform.position, destino.position) > 0.15f){
			// Each frame covers the fraction speed*deltaTime of the remaining distance, so the
			// move slows near end and stops within 0.15.
			transform.position = Vector3.LerpUnclamped(transform.position,destino.position,(speed*Time.deltaTime));
			yield return null;
		}
		yield return new WaitForSeconds(3);		
		gameObject.SetActive(false);
	}
	void OnDisable(){
		GestorCosas.EnPausa -=enPausa;
		GestorCosas.Jugando -=enJuego;
	}
	void enPausa(){
		StopAllCoroutines();		
	}
	void enJuego(){
		StartCoroutine(MoveTo(end));
	}
}
