/*
 * Copies player progress between Game.current and two stores, PlayerPrefs and CloudOnce's
 * CloudVariables, across three save slots. Money and score each use one shared key. Every other
 * value uses a per-slot key: the bare name for slot 1, and the name with 2 or 3 appended for slots
 * 2 and 3. MiUpdate writes Game.current into both stores for the slot in SlotUsado, then saves to
 * cloud storage when the Cloud pref is 1. Load fetches cloud storage and then fills Game.current
 * from the chosen slot. Game.current must be set before any of these methods run.
 */
using UnityEngine;
using CloudOnce;

/// <summary>
/// Static, so SlotUsado is one value for the whole process, shared by every caller of MiUpdate.
/// </summary>
public static class SaveLoad
{
	//qué slot de save se ha usado
	public static int SlotUsado;
	/// <summary>
	/// Datos is passed through unchanged as the slot number for CloudGameLoad.
	/// </summary>
	public static void Load (int Datos)
	{
		// Only an exact 1 enables this path. GetInt returns 0 when Cloud was never set, so a fresh
		// install counts as cloud off and Game.current is left as it was.
		if (PlayerPrefs.GetInt ("Cloud") == 1) {
			// Asks CloudOnce to load its stored data before CloudGameLoad reads CloudVariables as
			// fallback values.
			CloudOnce.Cloud.Storage.Load ();
			CloudGameLoad (Datos);
		}
	}

	/// <summary>
	/// Saves Game.current to the slot held in SlotUsado. A SlotUsado outside 1 to 3 matches no
	/// branch, so only money and score are written.
	/// </summary>
	public static void MiUpdate ()
	{
		//DINERO
		// Shared across slots, so saving from any slot overwrites the same money and score for all
		// three.
		int cuanto = Game.current.dinero.level;
		// Each value goes to CloudVariables and to PlayerPrefs with the same number, so both
		// stores agree once this call finishes.
		CloudVariables.dinero = cuanto;
		PlayerPrefs.SetInt ("dinero", cuanto);

		cuanto = Game.current.miscore.level;
		CloudVariables.miscore = cuanto;
		PlayerPrefs.SetInt ("miscore", cuanto);

		// Slot 1 uses the bare key names. For example, Game.current.quadShoot.level = 4 is stored
		// as quadShoot = 4.
		if (SlotUsado == 1) {
			cuanto = Game.current.basicShoot.level;
			CloudVariables.basicShoot = cuanto;
			PlayerPrefs.SetInt ("basicShoot", cuanto);
			cuanto = Game.current.doubleShoot.level;
			CloudVariables.doubleShoot = cuanto;
			PlayerPrefs.SetInt ("doubleShoot", cuanto);
			cuanto = Game.current.diagonalShoot.level;
			CloudVariables.diagonalShoot = cuanto;
			PlayerPrefs.SetInt ("diagonalShoot", cuanto);
			cuanto = Game.current.quadShoot.level;
			CloudVariables.quadShoot = cuanto;
			PlayerPrefs.SetInt ("quadShoot", cuanto);
			cuanto = Game.current.droneMisil.level;
			CloudVariables.droneMisil = cuanto;
			PlayerPrefs.SetInt ("droneMisil", cuanto);
			cuanto = Game.current.droneShoot.level;
			CloudVariables.droneShoot = cuanto;
			PlayerPrefs.SetInt ("droneShoot", cuanto);
			cuanto = Game.current.gxMisil.level;
			CloudVariables.gxMisil = cuanto;
			PlayerPrefs.SetInt ("gxMisil", cuanto);
			cuanto = Game.current.gxSpecial.level;
			CloudVariables.gxSpecial = cuanto;
			PlayerPrefs.SetInt ("gxSpecial", cuanto);
			cuanto = Game.current.shieldN2.level;
			CloudVariables.shieldN2 = cuanto;
			PlayerPrefs.SetInt ("shieldN2", cuanto);
			cuanto = Game.current.nivel.level;
			CloudVariables.nivel = cuanto;
			PlayerPrefs.SetInt ("nivel", cuanto);
			cuanto = Game.current.magnet.level;
			CloudVariables.magnet = cuanto;
			PlayerPrefs.SetInt ("magnet", cuanto);
		}

		// Slot 2 appends 2 to every name, so shieldN2 becomes shieldN22. Keep this spelling in
		// step with the readers below.
		if (SlotUsado == 2) {
			cuanto = Game.current.basicShoot.level;
			CloudVariables.basicShoot2 = cuanto;
			PlayerPrefs.SetInt ("basicShoot2", cuanto);
			cuanto = Game.current.doubleShoot.level;
			CloudVariables.doubleShoot2 = cuanto;
			PlayerPrefs.SetInt ("doubleShoot2", cuanto);
			cuanto = Game.current.diagonalShoot.level;
			CloudVariables.diagonalShoot2 = cuanto;
			PlayerPrefs.SetInt ("diagonalShoot2", cuanto);
			cuanto = Game.current.quadShoot.level;
			CloudVariables.quadShoot2 = cuanto;
			PlayerPrefs.SetInt ("quadShoot2", cuanto);
			cuanto = Game.current.droneMisil.level;
			CloudVariables.droneMisil2 = cuanto;
			PlayerPrefs.SetInt ("droneMisil2", cuanto);
			cuanto = Game.current.droneShoot.level;
			CloudVariables.droneShoot2 = cuanto;
			PlayerPrefs.SetInt ("droneShoot2", cuanto);
			cuanto = Game.current.gxMisil.level;
			CloudVariables.gxMisil2 = cuanto;
			PlayerPrefs.SetInt ("gxMisil2", cuanto);
			cuanto = Game.current.gxSpecial.level;
			CloudVariables.gxSpecial2 = cuanto;
			PlayerPrefs.SetInt ("gxSpecial2", cuanto);
			cuanto = Game.current.shieldN2.level;
			CloudVariables.shieldN22 = cuanto;
			PlayerPrefs.SetInt ("shieldN22", cuanto);
			cuanto = Game.current.nivel.level;
			CloudVariables.nivel2 = cuanto;
			PlayerPrefs.SetInt ("nivel2", cuanto);
			cuanto = Game.current.magnet.level;
			CloudVariables.magnet2 = cuanto;
			PlayerPrefs.SetInt ("magnet2", cuanto);
		}
		// Slot 3 appends 3, which gives shieldN23 for the shield value.
		if (SlotUsado == 3) {
			cuanto = Game.current.basicShoot.level;
			CloudVariables.basicShoot3 = cuanto;
			PlayerPrefs.SetInt ("basicShoot3", cuanto);
			cuanto = Game.current.doubleShoot.level;
			CloudVariables.doubleShoot3 = cuanto;
			PlayerPrefs.SetInt ("doubleShoot3", cuanto);
			cuanto = Game.current.diagonalShoot.level;
			CloudVariables.diagonalShoot3 = cuanto;
			PlayerPrefs.SetInt ("diagonalShoot3", cuanto);
			cuanto = Game.current.quadShoot.level;
			CloudVariables.quadShoot3 = cuanto;
			PlayerPrefs.SetInt ("quadShoot3", cuanto);
			cuanto = Game.current.droneMisil.level;
			CloudVariables.droneMisil3 = cuanto;
			PlayerPrefs.SetInt ("droneMisil3", cuanto);
			cuanto = Game.current.droneShoot.level;
			CloudVariables.droneShoot3 = cuanto;
			PlayerPrefs.SetInt ("droneShoot3", cuanto);
			cuanto = Game.current.gxMisil.level;
			CloudVariables.gxMisil3 = cuanto;
			PlayerPrefs.SetInt ("gxMisil3", cuanto);
			cuanto = Game.current.gxSpecial.level;
			CloudVariables.gxSpecial3 = cuanto;
			PlayerPrefs.SetInt ("gxSpecial3", cuanto);
			cuanto = Game.current.shieldN2.level;
			CloudVariables.shieldN23 = cuanto;
			PlayerPrefs.SetInt ("shieldN23", cuanto);
			cuanto = Game.current.nivel.level;
			CloudVariables.nivel3 = cuanto;
			PlayerPrefs.SetInt ("nivel3", cuanto);
			cuanto = Game.current.magnet.level;
			CloudVariables.magnet3 = cuanto;
			PlayerPrefs.SetInt ("magnet3", cuanto);
		}
		// The cloud save comes last, after every PlayerPrefs and CloudVariables write, and only
		// when the Cloud pref is 1.
		if (PlayerPrefs.GetInt ("Cloud") == 1) {
			// Goes through CloudOnce storage; the PlayerPrefs writes above do not depend on it.
			CloudOnce.Cloud.Storage.Save ();
		}

	}

	/// <summary>
	/// Fills Game.current from one slot. Every read passes the matching CloudVariables value as the
	/// default, so an existing PlayerPrefs key wins and the cloud value is used only when that key
	/// is absent. For example, with no basicShoot2 key and CloudVariables.basicShoot2 = 3, slot 2
	/// loads basicShoot level 3.
	/// </summary>
	public static void CloudGameLoad (int CualCargo)
	{		
		string nnave1 =	PlayerPrefs.GetString ("navename1", CloudVariables.navename1);
		string nnave2 =	PlayerPrefs.GetString ("navename2", CloudVariables.navename2);
		string nnave3 =	PlayerPrefs.GetString ("navename3", CloudVariables.navename3);

		// Money and score load for any CualCargo, including one outside 1 to 3, which changes
		// nothing else.
		Game.current.dinero.level = PlayerPrefs.GetInt ("dinero", CloudVariables.dinero);
		Game.current.miscore.level = PlayerPrefs.GetInt ("miscore", CloudVariables.miscore);
		// Each branch matches one slot, and only one can run because CualCargo holds a single
		// value.
		if (CualCargo == 1) {
			// Example for slot 1: a stored basicShoot of 5 overrides any cloud value, so
			// basicShoot.level becomes 5.
			Game.current.basicShoot.level = PlayerPrefs.GetInt ("basicShoot", CloudVariables.basicShoot);
			Game.current.doubleShoot.level = PlayerPrefs.GetInt ("doubleShoot", CloudVariables.doubleShoot);
			Game.current.diagonalShoot.level = PlayerPrefs.GetInt ("diagonalShoot", CloudVariables.diagonalShoot);
			Game.current.quadShoot.level = PlayerPrefs.GetInt ("quadShoot", CloudVariables.quadShoot);
			Game.current.droneMisil.level = PlayerPrefs.GetInt ("droneMisil", CloudVariables.droneMisil);
			Game.current.droneShoot.level = PlayerPrefs.GetInt ("droneShoot", CloudVariables.droneShoot);
			Game.current.gxMisil.level = PlayerPrefs.GetInt ("gxMisil", CloudVariables.gxMisil);
			Game.current.gxSpecial.level = PlayerPrefs.GetInt ("gxSpecial", CloudVariables.gxSpecial);
			Game.current.shieldN2.level = PlayerPrefs.GetInt ("shieldN2", CloudVariables.shieldN2);
			Game.current.nivel.level = PlayerPrefs.GetInt ("nivel", CloudVariables.nivel);
			Game.current.magnet.level = PlayerPrefs.GetInt ("magnet", CloudVariables.magnet);
			// nave.level also loads per slot, from the key nave, nave2 or nave3.
			Game.current.nave.level = PlayerPrefs.GetInt ("nave", CloudVariables.nave);
	
		}
		// Slot 2 reads the same keys that MiUpdate writes when SlotUsado is 2.
		if (CualCargo == 2) {
			Game.current.basicShoot.level = PlayerPrefs.GetInt ("basicShoot2", CloudVariables.basicShoot2);
			Game.current.doubleShoot.level = PlayerPrefs.GetInt ("doubleShoot2", CloudVariables.doubleShoot2);
			Game.current.diagonalShoot.level = PlayerPrefs.GetInt ("diagonalShoot2", CloudVariables.diagonalShoot2);
			Game.current.quadShoot.level = PlayerPrefs.GetInt ("quadShoot2", CloudVariables.quadShoot2);
			Game.current.droneMisil.level = PlayerPrefs.GetInt ("droneMisil2", CloudVariables.droneMisil2);
			Game.current.droneShoot.level = PlayerPrefs.GetInt ("droneShoot2", CloudVariables.droneShoot2);
			Game.current.gxMisil.level = PlayerPrefs.GetInt ("gxMisil2", CloudVariables.gxMisil2);
			Game.current.gxSpecial.level = PlayerPrefs.GetInt ("gxSpecial2", CloudVariables.gxSpecial2);
			// Uses the same shieldN22 spelling as the slot 2 save.
			Game.current.shieldN2.level = PlayerPrefs.GetInt ("shieldN22", CloudVariables.shieldN22);
			Game.current.nivel.level = PlayerPrefs.GetInt ("nivel2", CloudVariables.nivel2);
			Game.current.magnet.level = PlayerPrefs.GetInt ("magnet2", CloudVariables.magnet2);
			Game.current.nave.level = PlayerPrefs.GetInt ("nave2", CloudVariables.nave2);
		}
		// Slot 3 reads the keys MiUpdate writes when SlotUsado is 3.
		if (CualCargo == 3) {
			Game.current.basicShoot.level = PlayerPrefs.GetInt ("basicShoot3", CloudVariables.basicShoot3);
			Game.current.doubleShoot.level = PlayerPrefs.GetInt ("doubleShoot3", CloudVariables.doubleShoot3);
			Game.current.diagonalShoot.level = PlayerPrefs.GetInt ("diagonalShoot3", CloudVariables.diagonalShoot3);
			Game.current.quadShoot.level = PlayerPrefs.GetInt ("quadShoot3", CloudVariables.quadShoot3);
			Game.current.droneMisil.level = PlayerPrefs.GetInt ("droneMisil3", CloudVariables.droneMisil3);
			Game.current.droneShoot.level = PlayerPrefs.GetInt ("droneShoot3", CloudVariables.droneShoot3);
			Game.current.gxMisil.level = PlayerPrefs.GetInt ("gxMisil3", CloudVariables.gxMisil3);
			Game.current.gxSpecial.level = PlayerPrefs.GetInt ("gxSpecial3", CloudVariables.gxSpecial3);
			// Uses the same shieldN23 spelling as the slot 3 save.
			Game.current.shieldN2.level = PlayerPrefs.GetInt ("shieldN23", CloudVariables.shieldN23);
			Game.current.nivel.level = PlayerPrefs.GetInt ("nivel3", CloudVariables.nivel3);
			Game.current.magnet.level = PlayerPrefs.GetInt ("magnet3", CloudVariables.magnet3);
			Game.current.nave.level = PlayerPrefs.GetInt ("nave3", CloudVariables.nave3);
	
		}
	

	}

	/// <summary>
	/// Reads the shared money and score and all three slots into locals, using the same rule as
	/// CloudGameLoad: PlayerPrefs first, cloud value as fallback. It does not change Game.current
	/// or either store.
	/// </summary>
	public static void GlobalCloudGameLoad ()
	{		
		string nnave1 =	PlayerPrefs.GetString ("navename1", CloudVariables.navename1);
		string nnave2 =	PlayerPrefs.GetString ("navename2", CloudVariables.navename2);
		string nnave3 =	PlayerPrefs.GetString ("navename3", CloudVariables.navename3);
		
		// The shared values are read once, since they have no per-slot key.
		int dineroBuena = PlayerPrefs.GetInt ("dinero", CloudVariables.dinero);
		int miscoreBuena = PlayerPrefs.GetInt ("miscore", CloudVariables.miscore);

		// Slot 1 values, read from the bare key names.
		int basicShootBuena = PlayerPrefs.GetInt ("basicShoot", CloudVariables.basicShoot);
		int doubleShootBuena = PlayerPrefs.GetInt ("doubleShoot", CloudVariables.doubleShoot);
		int diagonalShootBuena = PlayerPrefs.GetInt ("diagonalShoot", CloudVariables.diagonalShoot);
		int quadShootBuena = PlayerPrefs.GetInt ("quadShoot", CloudVariables.quadShoot);
		int droneMisilBuena = PlayerPrefs.GetInt ("droneMisil", CloudVariables.droneMisil);
		int droneShootBuena = PlayerPrefs.GetInt ("droneShoot", CloudVariables.droneShoot);
		int gxMisilBuena = PlayerPrefs.GetInt ("gxMisil", CloudVariables.gxMisil);
		int gxSpecialBuena = PlayerPrefs.GetInt ("gxSpecial", CloudVariables.gxSpecial);
		int shieldN2Buena = PlayerPrefs.GetInt ("shieldN2", CloudVariables.shieldN2);
		int nivelBuena = PlayerPrefs.GetInt ("nivel", CloudVariables.nivel);
		int magnetBuena = PlayerPrefs.GetInt ("magnet", CloudVariables.magnet);
		// nave has a per-slot key like the others: nave, nave2 and nave3.
		int naveBuena = PlayerPrefs.GetInt ("nave", CloudVariables.nave);

		// Slot 2 keys, including shieldN22 and nave2.
		int basicShootBuena2 = PlayerPrefs.GetInt ("basicShoot2", CloudVariables.basicShoot2);
		int doubleShootBuena2 = PlayerPrefs.GetInt ("doubleShoot2", CloudVariables.doubleShoot2);
		int diagonalShootBuena2 = PlayerPrefs.GetInt ("diagonalShoot2", CloudVariables.diagonalShoot2);
		int quadShootBuena2 = PlayerPrefs.GetInt ("quadShoot2", CloudVariables.quadShoot2);
		int droneMisilBuena2 = PlayerPrefs.GetInt ("droneMisil2", CloudVariables.droneMisil2);
		int droneShootBuena2 = PlayerPrefs.GetInt ("droneShoot2", CloudVariables.droneShoot2);
		int gxMisilBuena2= PlayerPrefs.GetInt ("gxMisil2", CloudVariables.gxMisil2);
		int gxSpecialBuena2 = PlayerPrefs.GetInt ("gxSpecial2", CloudVariables.gxSpecial2);
		int shieldN2Buena2 = PlayerPrefs.GetInt ("shieldN22", CloudVariables.shieldN22);
		int nivelBuena2 = PlayerPrefs.GetInt ("nivel2", CloudVariables.nivel2);
		int magnetBuena2 = PlayerPrefs.GetInt ("magnet2", CloudVariables.magnet2);
		int naveBuena2 = PlayerPrefs.GetInt ("nave2", CloudVariables.nave2);

		// Slot 3 keys, each with 3 appended, such as shieldN23.
		int basicShootBuena3 = PlayerPrefs.GetInt ("basicShoot3", CloudVariables.basicShoot3);
		int doubleShootBuena3 = PlayerPrefs.GetInt ("doubleShoot3", CloudVariables.doubleShoot3);
		int diagonalShootBuena3 = PlayerPrefs.GetInt ("diagonalShoot3", CloudVariables.diagonalShoot3);
		int quadShootBuena3 = PlayerPrefs.GetInt ("quadShoot3", CloudVariables.quadShoot3);
		int droneMisilBuena3 = PlayerPrefs.GetInt ("droneMisil3", CloudVariables.droneMisil3);
		int droneShootBuena3 = PlayerPrefs.GetInt ("droneShoot3", CloudVariables.droneShoot3);
		int gxMisilBuena3= PlayerPrefs.GetInt ("gxMisil3", CloudVariables.gxMisil3);
		int gxSpecialBuena3 = PlayerPrefs.GetInt ("gxSpecial3", CloudVariables.gxSpecial3);
		int shieldN2Buena3 = PlayerPrefs.GetInt ("shieldN23", CloudVariables.shieldN23);
		int nivelBuena3 = PlayerPrefs.GetInt ("nivel3", CloudVariables.nivel3);
		int magnetBuena3 = PlayerPrefs.GetInt ("magnet3", CloudVariables.magnet3);
		int naveBuena3 = PlayerPrefs.GetInt ("nave3", CloudVariables.nave3);

	}
}
