using UnityEngine;

/// <summary>
/// The level's music; the "boss" instruction switches it to the boss clip.
/// </summary>
public class CajaMusical : MonoBehaviour {
	public static CajaMusical Instance;
	public AudioClip bossClip;
	AudioSource fuente;

	void Awake(){
		Instance = this;
		fuente = GetComponent<AudioSource>();
	}

	public void TheBoss(){
		fuente.clip = bossClip;
		fuente.Play();
	}
}
