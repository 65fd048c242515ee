using UnityEngine;
using System.Collections.Generic;


public class CreaBack : MonoBehaviour {
	/// <summary>
	/// pos1.z is the placement cursor. Each Coloca advances it by tileSizeZ before placing. With a
	/// tile length of 10, tiles land at z -8.3, 1.7, 11.7 and so on.
	/// </summary>
	Vector3 pos1=new Vector3(-20f,-35.3f,   -18.3f);
	Vector3 posini;

	public float tileSizeZ;
	private MeshRenderer ancho;
	public Color backColor;
	public int cuantosEscen=8;
	public GameObject[] escenario;
	int queEscena;
	int firstPlay;
	public List<GameObject> obescenes;
	// Use this for initialization
	void Awake () {
		posini=transform.position;
		//recojo la escena definida
		queEscena=PlayerPrefs.GetInt ("EscenaActual");
		//si es la primera partida voy a la base
		firstPlay=PlayerPrefs.GetInt ("PrimeraPartida");
		// A missing "PrimeraPartida" key reads as 0 and forces scene 30, so escenario needs at
		// least 31 entries.
		if (firstPlay == 0) {
			queEscena = 30;
		}
		PonEscena (queEscena);

	}



	/// <summary>
	/// Resets the position and the cursor before rebuilding, so new tiles start from the same
	/// origin.
	/// </summary>
	public void DeleteAll (int nuevo)
	{
		transform.position = posini;
		pos1 = new Vector3 (-20f, -35.3f, -18.3f);
		foreach(GameObject escena in obescenes){
			Destroy(escena);
		}
		obescenes.Clear ();
		PonEscena (nuevo);
	}
	
	private void PonEscena(int numescena){
		queEscena = numescena;
		//recojo las medidas de la escena
		ancho = escenario [queEscena].transform.Find ("S2").GetComponentInChildren<MeshRenderer> ();
		tileSizeZ = ancho.bounds.size.z;

		IniStart ();
	}

	private void IniStart(){
		obescenes = new List<GameObject> ();

		for (int i=0; i<cuantosEscen; i++) {
			GameObject newtile = Instantiate (escenario[queEscena]);
			newtile.SetActive (false);
			obescenes.Add (newtile);
			Coloca (i);
		}

	}

	private void Coloca(int cual){
		//creo instancias de las escenas y las pongo
		pos1=new Vector3(-20f,-35.3f,   pos1.z+tileSizeZ);
		obescenes [cual].SetActive (true);
		obescenes[cual].transform.position=pos1;

	}
	
	/// <summary>
	/// Places inactive tiles at the end of the cursor, then moves this object forward one tile.
	/// </summary>
	public void  DoUpdate(){

		//si las escenas están desactivadas las reactivo
		for(int i=0;i<obescenes.Count;i++){
			if(!obescenes[i].activeInHierarchy){
				obescenes[i].SetActive(true);
				Coloca (i);
			}
		}

		transform.position=new Vector3 (transform.position.x,transform.position.y,transform.position.z+tileSizeZ);

	}
}
