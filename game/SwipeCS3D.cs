using UnityEngine;

/// <summary>
/// Ship picker, enabled by InicioJuego when a new game is created in an empty slot.
/// </summary>
public class SwipeCS3D : MonoBehaviour {
	public InicioJuego miInicio;
	public GameObject[] naves;

	/// <summary>
	/// Picks ship cual and starts the new game in the slot chosen before.
	/// </summary>
	public void Elige(int cual){
		miInicio.GrabaSlot(cual, naves[cual].name);
	}
}
