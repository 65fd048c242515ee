using UnityEngine;

/// <summary>
/// Achievements: each one is unlocked once and remembered in PlayerPrefs as "Logro" plus its id.
/// </summary>
public class GameManager : MonoBehaviour {
	public static GameManager Instance;

	void Awake(){
		Instance = this;
	}

	public void CheckLogro(int id){
		if (PlayerPrefs.GetInt("Logro"+id) == 1){
			return;
		}
		PlayerPrefs.SetInt("Logro"+id, 1);
		Debug.Log("Logro desbloqueado " + id);
	}
}
