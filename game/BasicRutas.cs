using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Follows the nodes of a named iTweenPath at an even speed, then returns to the pool. It holds
/// still while the game is paused.
/// </summary>
public class BasicRutas : MonoBehaviour {

	public void subiendo(string ruta, float tiempo){
		List<Vector3> nodos = GameObject.Find(ruta).GetComponent<iTweenPath>().nodes;
		StopAllCoroutines();
		StartCoroutine(Sigue(nodos, tiempo));
	}

	IEnumerator Sigue(List<Vector3> nodos, float tiempo){
		float largo = 0;
		for (int i = 1; i < nodos.Count; i++){
			largo += Vector3.Distance(nodos[i - 1], nodos[i]);
		}
		float velocidad = largo / tiempo;
		transform.position = nodos[0];
		for (int i = 1; i < nodos.Count; i++){
			while (Vector3.Distance(transform.position, nodos[i]) > 0.01f){
				if (GestorCosas.estado != GestorCosas.Estados.Pausa){
					transform.position = Vector3.MoveTowards(transform.position, nodos[i], velocidad * Time.deltaTime);
				}
				yield return null;
			}
		}
		gameObject.SetActive(false);
	}
}
