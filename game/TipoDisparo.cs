/// <summary>
/// Shot types; BalaDamage reads each one's damage from its own PlayerPrefs key.
/// </summary>
public enum TipoDisparo {
	Basic,
	Doble,
	Diagonal,
	Quad,
	DroneAma,
	DroneMisil,
	Misiles
}
