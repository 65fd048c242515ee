/*
 * Pushes its rigidbody along its own forward axis every physics step, clearing velocity and
 * setting the Balas layer on enable, and deactivates itself once off-screen.
 */
using UnityEngine;

public class AtaGo : MonoBehaviour {
	public float speed;
	private float scalador;
	private Rigidbody miBody;


	void Awake()
	{
		miBody = GetComponent<Rigidbody>();
	}
	
	void OnEnable () {
		gameObject.layer = UnityConstants.Layers.Balas;
		miBody.velocity = Vector2.zero;
	}

	void FixedUpdate () {
		miBody.AddForce (transform.forward * speed);
	}
	
	void OnBecameInvisible()
	{
		gameObject.SetActive(false);
	}
}
