using UnityEngine;

/// <summary>
/// Caches this object's Transform on Start. level is a serialized reference.
/// </summary>
public class CamNivel : MonoBehaviour {

	private Transform miTRans;
	private Transform init;
	public Transform level;

	// Use this for initialization
	void Start () {
		miTRans = gameObject.GetComponent<Transform> ();
		init = miTRans;
	}
}
