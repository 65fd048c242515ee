using System.Collections;
using UnityEngine;

/// <summary>
/// Flies to a point, waits there, flies back to where it came in and returns to the pool. It holds
/// still while the game is paused.
/// </summary>
public class BasicTransWait : MonoBehaviour {
	public float speed = 10f;

	public void Lanzar(Transform destino, Transform inicio, float espera){
		StopAllCoroutines();
		StartCoroutine(Viaje(destino.position, inicio.position, espera));
	}

	IEnumerator Viaje(Vector3 destino, Vector3 inicio, float espera){
		yield return StartCoroutine(Vuela(destino));
		yield return new WaitForSeconds(espera);
		yield return StartCoroutine(Vuela(inicio));
		gameObject.SetActive(false);
	}

	IEnumerator Vuela(Vector3 hacia){
		while (Vector3.Distance(transform.position, hacia) > 0.01f){
			if (GestorCosas.estado != GestorCosas.Estados.Pausa){
				transform.position = Vector3.MoveTowards(transform.position, hacia, speed * Time.deltaTime);
			}
			yield return null;
		}
	}
}
