/*
 * Pushes a projectile forward in its local direction every frame. When its trigger touches an
 * object tagged Enemigo or Obstacle, it spawns the pooled impact effect, plays the impact clip
 * there and deactivates itself. It also deactivates once no camera renders it.
 */
using UnityEngine;

public class DisDoble : MonoBehaviour {
	public float speed;
	public Rigidbody mibodi;
	public string impacto;
	public AudioClip impact;
	
	void Update ()
	{
		mibodi.AddForce(transform.TransformDirection(Vector3.forward) * speed);
	}
	
	void OnBecameInvisible()
	{
		gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider tocado)
	{
		if (tocado.gameObject.tag == "Enemigo") {
			PoolManager.Spawn(impacto, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint(impact, transform.position);
			gameObject.SetActive(false);
		}
		if (tocado.gameObject.tag == "Obstacle") {
			PoolManager.Spawn(impacto, transform.position, transform.rotation);
			AudioSource.PlayClipAtPoint(impact, transform.position);
			gameObject.SetActive(false);
		}
	}
}
