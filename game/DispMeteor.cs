/*
 * Moves a pooled rigidbody shot. Enabling it clears its velocity, sets the Balas layer and
 * subscribes to the pause event, which zeroes its velocity again.
 */
using UnityEngine;

public class DispMeteor : MonoBehaviour {
	
	public int speed;
	public string impacto;
	public AudioClip impact;
	public Rigidbody miBody;

	void OnEnable () {
		GestorCosas.EnPausa += enPausa;
		miBody.velocity = Vector3.zero;
		gameObject.layer = UnityConstants.Layers.Balas;
	}

	public void Avanza(){
		// Multiplying local forward by negative speed pushes the shot backward; each call adds
		// more force.
		miBody.AddForce (transform.TransformDirection (Vector3.forward) * -speed);
	}

	void enPausa(){
		miBody.velocity=Vector3.zero;
	}
	void OnBecameInvisible(){
		gameObject.SetActive (false);
	}

	void OnDisable(){
		GestorCosas.EnPausa -= enPausa;
	}
}
