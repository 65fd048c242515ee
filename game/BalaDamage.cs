/*
 * Sets a shot's damage from PlayerPrefs, picking the key by its TipoDisparo, and puts the shot on
 * the Balas layer each time it is enabled.
 */
using UnityEngine;

public class BalaDamage : MonoBehaviour
{
	[HideInInspector]
	public int Damage;

	public TipoDisparo QueDisparo;

	/// <summary>
	/// Start runs once per object, so a shot that is disabled and enabled again keeps the damage it
	/// read the first time. A TipoDisparo value with no case here, or a key that was never set,
	/// leaves Damage at 0.
	/// </summary>
	void Start ()
	{
		switch( QueDisparo)
		{
		case TipoDisparo.Basic:
			Damage = PlayerPrefs.GetInt ("DispBasic");
			break;
		case TipoDisparo.Doble:
			Damage = PlayerPrefs.GetInt ("DispDouble");
			break;
		case TipoDisparo.Diagonal:
			Damage = PlayerPrefs.GetInt ("DispDiago");
			break;
		case TipoDisparo.Quad:
			Damage = PlayerPrefs.GetInt ("DispQuad");
			break;
		case TipoDisparo.DroneAma:
			Damage = PlayerPrefs.GetInt ("DispDronAma");
			break;
		case TipoDisparo.DroneMisil:
			Damage = PlayerPrefs.GetInt ("DispDronNar");
			break;
		case TipoDisparo.Misiles:
			Damage = PlayerPrefs.GetInt ("DispMsiles");
			break;
		}
	}

	void OnEnable()
	{
		gameObject.layer=UnityConstants.Layers.Balas;
	}

}
