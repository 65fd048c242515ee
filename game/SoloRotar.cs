using UnityEngine;
public class SoloRotar : MonoBehaviour
{
    public float x;
	public float y;
	public float z;
 	void OnEnable(){
		// Faces the player's ship once on enable; Update then spins it at x, y, z degrees per second.
		transform.LookAt(GestorCosas.miNave);
	}
	void Update()
    {
        transform.Rotate(x *Time.deltaTime, y*Time.deltaTime, z*Time.deltaTime);        
    }
}
