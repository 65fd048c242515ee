/*
 * Serializable container for one game's progress. Each field, including money, score, player level
 * and current ship, is a PartidaPowerup that holds a single int level starting at 0. Game.current
 * is the shared instance that SaveLoad reads and writes.
 */
using System;
using UnityEngine;

[Serializable]
public class Game
{
	public static Game current;
	public PartidaPowerup basicShoot;
	public PartidaPowerup doubleShoot;
	public PartidaPowerup diagonalShoot;
	public PartidaPowerup quadShoot;
	public PartidaPowerup droneShoot;
	public PartidaPowerup droneMisil;

	public PartidaPowerup shieldN2;
	public PartidaPowerup gxMisil;
	public PartidaPowerup gxSpecial;
	public PartidaPowerup magnet;

	//dinero
	public PartidaPowerup dinero;
	public PartidaPowerup miscore;

	//NIVEL PLAYER
	public PartidaPowerup nivel;

	//NAVE ACTUAL
	public PartidaPowerup nave;

	/// <summary>
	/// Every field gets its own instance, so reading .level right after construction never meets
	/// null.
	/// </summary>
	public Game ()
	{
		basicShoot = new PartidaPowerup ();
		doubleShoot = new PartidaPowerup ();
		diagonalShoot = new PartidaPowerup ();
		quadShoot = new PartidaPowerup ();
		droneShoot = new PartidaPowerup ();
		droneMisil = new PartidaPowerup ();
		shieldN2 = new PartidaPowerup ();
		gxMisil = new PartidaPowerup ();
		gxSpecial = new PartidaPowerup ();
		magnet = new PartidaPowerup ();

		dinero = new PartidaPowerup ();
		nivel = new PartidaPowerup ();
		nave = new PartidaPowerup ();
		miscore = new PartidaPowerup ();

	}


}

/// <summary>
/// A class rather than a struct, so code that holds a field of Game can change level in place.
/// </summary>
[Serializable]
public class PartidaPowerup
{
	public int level;

	public PartidaPowerup ()
	{      
		level = 0;
	}
}
