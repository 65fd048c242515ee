/*
 * Keeps a single instance alive across scene loads and destroys any later duplicate before it
 * loads anything. It then fills powerUps from the MarketContentHolder asset in Resources, or logs
 * a warning and leaves the list unchanged when that asset is missing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controla el contenido del Mercado
/// </summary>
public class MarketContentController : MonoBehaviour {

	public static MarketContentController instance;
	public List<PowerUp> powerUps;
	
	private void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
		LoadPowerUpData();
	}

	public void LoadPowerUpData()
	{
		MarketContentHolder contentHolder = Resources.Load("MarketContentHolder") as MarketContentHolder;
		
		if(contentHolder != null)
		{
			powerUps = contentHolder.powerUps;
		}
		else
		{
			Debug.LogWarning("¡No existe el contenedor de power ups!");
		}
	}	
}
