using UnityEngine;

/// <summary>
/// Enabled by InicioJuego once a slot is playing; holds the diamonds picked up (AnimaCosas).
/// </summary>
public class MasterCore : MonoBehaviour {
	public static int misDiam;
}
