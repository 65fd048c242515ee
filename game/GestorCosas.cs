using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the game around the levels: the ship picker and main menu, the chosen ship, starting a
/// level and the game state whose changes the moving objects listen to.
/// </summary>
public class GestorCosas : MonoBehaviour {
	public static event Action EnPausa;
	public static event Action Jugando;
	public static event Action Moris;
	/// <summary>
	/// The player's ship.
	/// </summary>
	public static Transform miNave;

	public enum Estados { Loading, Pausa, Jugando, Muerto }
	public static Estados estado;

	public GameObject menuPrincipal;
	public GameObject panelNaves;
	/// <summary>
	/// Indexed by Game.current.nave.level; each ship holds its ClaseNave and a "Misil" child.
	/// </summary>
	public GameObject[] naves;
	public InvocaLevel miLevel;
	public GameObject[] pasosTuto;
	public int premioVideo = 100;
	public float rateDisparo = 1f;
	int pasoTuto;

	/// <summary>
	/// Records the state and tells the listeners of a pause, of play going on and of the ship's death.
	/// </summary>
	public void Estadeando(Estados e){
		estado = e;
		switch (e){
			case Estados.Pausa:
				if (EnPausa != null) EnPausa();
				break;
			case Estados.Jugando:
				if (Jugando != null) Jugando();
				break;
			case Estados.Muerto:
				if (Moris != null) Moris();
				break;
		}
	}

	/// <summary>
	/// First launch: the tutorial is level 0.
	/// </summary>
	public void EmpiezaTuti(){
		Game.current = new Game();
		Juega(0, 1);
	}

	public void ComprasPJ(){
		panelNaves.SetActive(true);
	}

	/// <summary>
	/// Shows the main menu with the slot's ship; its class gates the shop's weapons.
	/// </summary>
	public void MenuStart(){
		panelNaves.SetActive(false);
		for (int i = 0; i < naves.Length; i++){
			naves[i].SetActive(i == Game.current.nave.level);
		}
		GameObject nave = naves[Game.current.nave.level];
		miNave = nave.transform;
		PlayerPrefs.SetString("ClaseNaveWp", nave.GetComponent<ClaseNave>().miClase.ToString());
		menuPrincipal.SetActive(true);
	}

	public void LoadSimple(){
		Juega(Game.current.nivel.level, 1);
	}

	/// <summary>
	/// After a rewarded video: the coins are credited and saved before playing.
	/// </summary>
	public void LoadCoin(){
		Game.current.dinero.level += premioVideo;
		SaveLoad.MiUpdate();
		Juega(Game.current.nivel.level, 1);
	}

	/// <summary>
	/// After a rewarded video: every shot does double damage this game.
	/// </summary>
	public void LoadWeapon(){
		Juega(Game.current.nivel.level, 2);
	}

	/// <summary>
	/// Each shot's damage is its upgrade level + 1, stored under the key BalaDamage reads.
	/// </summary>
	void Juega(int nivel, int multiplica){
		menuPrincipal.SetActive(false);
		PlayerPrefs.SetInt("DispBasic", (Game.current.basicShoot.level + 1) * multiplica);
		PlayerPrefs.SetInt("DispDouble", (Game.current.doubleShoot.level + 1) * multiplica);
		PlayerPrefs.SetInt("DispDiago", (Game.current.diagonalShoot.level + 1) * multiplica);
		PlayerPrefs.SetInt("DispQuad", (Game.current.quadShoot.level + 1) * multiplica);
		PlayerPrefs.SetInt("DispDronAma", (Game.current.droneShoot.level + 1) * multiplica);
		PlayerPrefs.SetInt("DispDronNar", (Game.current.droneMisil.level + 1) * multiplica);
		PlayerPrefs.SetInt("DispMsiles", (Game.current.gxMisil.level + 1) * multiplica);
		miLevel.gameObject.SetActive(true);
		Estadeando(Estados.Jugando);
		miLevel.Cargainfo(nivel);
	}

	public void aMain(){
		SceneManager.LoadScene(UnityConstants.Scenes.Play);
	}

	public void SubeRate(){
		rateDisparo += 0.5f;
	}

	public void activaMisil(){
		naves[Game.current.nave.level].transform.Find("Misil").gameObject.SetActive(true);
	}

	public void siguetuto(){
		if (pasoTuto < pasosTuto.Length){
			pasosTuto[pasoTuto].SetActive(false);
		}
		pasoTuto++;
		if (pasoTuto < pasosTuto.Length){
			pasosTuto[pasoTuto].SetActive(true);
		}
	}
}
