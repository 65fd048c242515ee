/*
 * On Start, stores this object's own Transform reference in both miTrans and init.
 */
using UnityEngine;

public class CamNivel : MonoBehaviour {

	private Transform miTrans;
	private Transform init;
	public Transform level;

	// Use this for initialization
	void Start () {
		miTrans = gameObject.GetComponent<Transform> ();
		init = miTrans;
	}
}
