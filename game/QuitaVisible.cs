/*
 * Deactivates this object's parent once the object is more than 20 units behind the CameraDeco
 * object on z. The check runs every 2 seconds, starting after 0.2 s, and disabling the object
 * cancels it and clears usado.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QuitaVisible : MonoBehaviour {
	GameObject cama;
	bool usado=false;
	// Use this for initialization
	void Awake () {
		cama=GameObject.Find ("CameraDeco");
			
	}

	void OnEnable(){
		cama=GameObject.Find ("CameraDeco");
		InvokeRepeating("CheckDistance",0.2f, 2.0f);


	}
	
	void OnBecameVisible(){
		usado = true;
		
	}


	IEnumerator Quitame(){
		yield return new WaitForSeconds(2.2f);
		transform.parent.gameObject.SetActive(false);
	}
	void OnDisable(){
		CancelInvoke ();
		 StopAllCoroutines ();
		 usado = false;

	}
	//ni visible me fui
	void  CheckDistance(){
		cama=GameObject.Find ("CameraDeco");

		// Example: camera z 100 and object z 79 gives -21, which is below -20, so the parent is
		// switched off.
		if (transform.position.z - cama.transform.position.z < -20) {
			transform.parent.gameObject.SetActive (false);

		}


	}

}
