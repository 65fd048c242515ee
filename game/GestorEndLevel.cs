using UnityEngine;

/// <summary>
/// End of level screen; ManageAds resets contadorAds to 5 after a video.
/// </summary>
public class GestorEndLevel : MonoBehaviour {
	public static int contadorAds;
}
