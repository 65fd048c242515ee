using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Desde power ups scriptable objects, guardaremos/obteneremos todos los datos
/// </summary>
[Serializable]
public class PowerUp
{
	public int id;
	public string powerUpName;
	public GameObject prefab;
	public List<PowerUpUpgrade> upgrades;

	/// <summary>
	/// Starts with an empty table, so a new power up needs entries from level 0 upward before it
	/// can be shown.
	/// </summary>
	public PowerUp(int id)
	{
		this.id = id;
		this.powerUpName = "New Power Up";
		this.upgrades = new List<PowerUpUpgrade>();
	}
}

[Serializable]
public class PowerUpUpgrade
{
	/// <summary>
	/// Compared against 10 to decide whether the maximum level is reached.
	/// </summary>
	public int upgradeLevel;
	public int damage;//de momento es inútil
	public float rate;
	public int price;

	public PowerUpUpgrade(int upgradeLevel)
	{
		this.upgradeLevel = upgradeLevel;
	}
}
