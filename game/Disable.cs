/*
 * Deactivates any collider tagged Misil that enters this object's trigger.
 */
using UnityEngine;

public class Disable : MonoBehaviour
{
	
	void OnTriggerEnter (Collider c)
	{
		if (c.tag == "Misil") {
			c.gameObject.SetActive (false);
		}
	}

}
