/*
 * Deactivates this object once it is more than 60 units from CreaDeco. The check runs every
 * second, starting after 0.5 s.
 */
using UnityEngine;

public class DisableLejos : MonoBehaviour
{
	GameObject Creador;
	void OnEnable ()
	{
		Creador = GameObject.Find ("CreaDeco");
		InvokeRepeating ("MeVoy", 0.5f, 1.0f);
	}

	void MeVoy ()
	{
		if (Vector3.Distance (transform.position, Creador.transform.position) > 60) {
			gameObject.SetActive (false);
		}
	
	}
}
