/*
 * Declares speed, magnitude, phase and position fields but defines no methods.
 */
using UnityEngine;

public class DedoAnim : MonoBehaviour {
	
	public Vector3 speed;
	public Vector3 magnitude;
	
	private float phase = 0;
	private Vector3 pos;


}
