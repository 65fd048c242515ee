using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Guarda los datos del Mercado
/// </summary>
public class MarketContentHolder : ScriptableObject
{
	/// <summary>
	/// Asset-held list of power ups with their per-level upgrade tables, read by
	/// MarketContentController.
	/// </summary>
	public List<PowerUp> powerUps;
}
