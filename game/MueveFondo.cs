/*
 * Moves this camera toward cuboDeco each frame at velocidad units per second. While the camera is
 * within 60 units, CreaBack gets to lay out more scenery every frame. Switching maps first puts
 * the camera back at its starting position, then has CreaBack rebuild its tiles.
 */
using UnityEngine;


public class MueveFondo : MonoBehaviour
{
	public Transform cuboDeco;
	public float velocidad;
	public CreaBack miCrea;
	Camera miCam;
	int cual;
	Vector3 mipos;
	// Use this for initialization
	void Awake ()
	{
		mipos = transform.position;
		miCam = GetComponent<Camera> ();
	}
	

	public void CambiMapa(int mapa){
		transform.position = mipos;
		miCrea.DeleteAll (mapa);
	}
	public void ResetEscen ()
	{
		//USO DEL MAPA 30
		transform.position = mipos;
		// cual cycles through 0 to 30. From 29 the next value is 30, and from 30 it wraps back to
		// 0.
		if (cual < 30) {
			cual++;
		} else {
			cual = 0;
		}
		miCrea.DeleteAll (cual);
	}

	void OnEnable(){

		miCam.backgroundColor = miCrea.backColor;
	}
	// Update is called once per frame
	void Update ()
	{
		transform.position = Vector3.MoveTowards (transform.position, cuboDeco.position, velocidad * Time.deltaTime);
		if (Vector3.Distance (transform.position, cuboDeco.position) < 60) {
			miCrea.DoUpdate ();
		}
		if (Input.GetKeyDown (KeyCode.E)) {
			ResetEscen ();
		}
	}
}
