using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DisablePlayerTime :MonoBehaviour{
	
	/// <summary>
	/// Places the object, sets the Balas layer, and deactivates it 3 seconds later.
	/// </summary>
	public void miInit(Vector3 elVector){
		transform.position = elVector;
		print (transform.position+"·fijate "+elVector);
		gameObject.layer=UnityConstants.Layers.Balas;

		StartCoroutine (Quitame());
	}

	IEnumerator Quitame(){
		yield return new WaitForSeconds(3);
		gameObject.SetActive(false);
	}
}
