/*
 * Pushes an enemy along its negative forward axis while play runs and zeroes its velocity every
 * physics step while paused. It subscribes to the GestorCosas pause and resume events on enable
 * and unsubscribes on disable. Enabling also resets its layer, a fixed facing rotation and its
 * velocity.
 */
using UnityEngine;

public class DisGo : MonoBehaviour {

	public float speed;
	private float scalador;
	private Rigidbody miBody;
	private bool seguir;

	void Awake()
	{
		miBody = GetComponent<Rigidbody>();
	}

	void OnEnable () {
		seguir = true;
		GestorCosas.EnPausa += enPausa;
		GestorCosas.Jugando += onSigue;
		gameObject.layer = UnityConstants.Layers.Enemiges;
		transform.rotation = Quaternion.Euler (0f, 190f, 0f);
		miBody.velocity = Vector2.zero;
	}

	void enPausa()
	{
		seguir = false;
	}

	void onSigue()
	{
		seguir =true;
	}

	void FixedUpdate () {
		if (seguir) {
			miBody.AddForce (-transform.forward * speed);
		} else {
			miBody.velocity = Vector3.zero;
		}
	}

	void OnBecameInvisible()
	{
		gameObject.SetActive(false);
	}

	void OnDisable()
	{
		GestorCosas.EnPausa -= enPausa;
		GestorCosas.Jugando -= onSigue;
	}
}
