/*
 * Drives the market's upgrade screen. It mirrors the player's per-weapon levels from Game.current
 * and shows the selected power-up's level, icon and next price. CheckName selects a power-up by
 * name and sets actualName, costeSeleccionado and puedeUpgrade, which UpLevel then reads to buy
 * one level. After a purchase UpLevel deducts the price, writes the new level back, reruns
 * CheckName to refresh the display and calls SaveLoad.MiUpdate. Every price lookup goes through
 * MarketContentController.instance, so that instance must exist when Start runs.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Control de power ups
/// </summary>
[Serializable]
public class PowerUpsController : MonoBehaviour {
	/// <summary>
	/// Taken from MarketContentController.instance in Start, so any power-up lookup before Start
	/// runs would hit a null reference.
	/// </summary>
	[HideInInspector]
	public MarketContentController content;
	
	public Text nombrePower;
	public Text costePower;
	/// <summary>
	/// Local copies of each weapon's level, filled by Load and written back to Game.current by
	/// UpLevel; CheckName uses each one as an index into that power-up's upgrades list.
	/// </summary>
	int basicShoot;
	int dobleShoot;
	int diagonalShoot;
	int quadShoot;
	int droneShoot;
	int droneMisil;
	int shieldN2;
	int gxMisil;
	int gxSpecial;
	int magnet;
	public float basicRate;
	/// <summary>
	/// Name passed to the last CheckName call; UpLevel switches on it to choose which level to
	/// raise.
	/// </summary>
	string actualName;
	/// <summary>
	/// Price of the next level, set by CheckName only when an upgrade is possible; UpLevel compares
	/// it with Game.current.dinero.
	/// </summary>
	int costeSeleccionado;
	/// <summary>
	/// True only when the selected weapon suits this ship class and its current entry is below
	/// level 10; UpLevel buys nothing while it is false.
	/// </summary>
	bool puedeUpgrade;
	
	public Slider nivelSlide;
	public Text nivelTx;
	public Image iconWp;
	public Sprite[] spriteWp;
	
	public GameObject MenuCompraReal;
	public GameObject Mejora;
	public GameObject avisoTipo;
	/// <summary>
	/// Text child of avisoTipo, found in Start, that shows why an upgrade is unavailable.
	/// </summary>
	Text avisoTx;
	/// <summary>
	/// Ship class read on every enable; CheckName compares it with Defensiva, Combinada and
	/// Ofensiva to unlock the class-specific weapons.
	/// </summary>
	string TipoNave;

	/// <summary>
	/// Call this again whenever Game.current changes. Otherwise UpLevel would increment a stale
	/// local copy and write it back over the stored level.
	/// </summary>
	public void Load()
	{
		basicShoot = Game.current.basicShoot.level;
		dobleShoot = Game.current.doubleShoot.level;
		diagonalShoot = Game.current.diagonalShoot.level;
		quadShoot = Game.current.quadShoot.level;
		droneShoot = Game.current.droneShoot.level;
		droneMisil = Game.current.droneMisil.level;
		shieldN2 = Game.current.shieldN2.level;
		gxMisil = Game.current.gxMisil.level;
		gxSpecial = Game.current.gxSpecial.level;
		magnet = Game.current.magnet.level;
	}

	void Start () {

		avisoTx = avisoTipo.GetComponentInChildren<Text>();
		content = MarketContentController.instance;
		Load();

	}

	void OnEnable()
	{
		// Hides the panel that UpLevel opens when money is short, so each reopening of the screen
		// starts with it closed.
		MenuCompraReal.SetActive(false);
		// Read here rather than in Start so a ship class changed between visits is picked up
		// before the next CheckName.
		TipoNave = PlayerPrefs.GetString("ClaseNaveWp");

	}

	public void CosteUp(int nivel)
	{
		int coste = GetPowerUp(nivel).upgrades[nivel].price;
	}
	
	/// <summary>
	/// Adds 500 to Game.current.dinero and then calls SaveLoad.MiUpdate, as UpLevel does after a
	/// purchase; the displayed cost is not refreshed.
	/// </summary>
	public void GiveMeMoney()
	{
		Game.current.dinero.level += 500;
		SaveLoad.MiUpdate();
	}

	/// <summary>
	/// Buys one level of the power-up chosen by the last CheckName call. With too little money it
	/// opens MenuCompraReal whatever puedeUpgrade is; with enough money but puedeUpgrade false it
	/// does nothing. Example: money 800, BasicShoot at level 2 and upgrades[3].price 300 give
	/// basicShoot 3, a stored level of 3 and money 500.
	/// </summary>
	public void UpLevel()
	{
		if (Game.current.dinero.level >= costeSeleccionado)
		{
			if (puedeUpgrade)
			{
				// Each case raises the local copy first and assigns it to Game.current so the two
				// stay equal. The case names must match the ones CheckName handles.
				switch (actualName)
				{
					case "BasicShoot":
						basicShoot += 1;
						Game.current.basicShoot.level = basicShoot;
						break;
					case "DobleShoot":
						dobleShoot += 1;
						Game.current.doubleShoot.level = dobleShoot;
						break;
					case "DiagonalShoot":
						diagonalShoot += 1;
						Game.current.diagonalShoot.level = diagonalShoot;
						break;
					case "QuadShoot":
						quadShoot += 1;
						Game.current.quadShoot.level = quadShoot;
						break;
					case "DroneShoot":
						droneShoot += 1;
						Game.current.droneShoot.level = droneShoot;
						break;
					case "DroneMisil":
						droneMisil += 1;
						Game.current.droneMisil.level = droneMisil;
						break;
					case "ShieldN2":
						shieldN2 += 1;
						Game.current.shieldN2.level = shieldN2;
						break;
					case "GXMisil":
						gxMisil += 1;
						Game.current.gxMisil.level = gxMisil;
						break;
					case "GXSpecial":
						gxSpecial += 1;
						Game.current.gxSpecial.level = gxSpecial;
						break;
					case "Magnet":
						magnet += 1;
						Game.current.magnet.level = magnet;
						break;
				}
				// Deducted after the switch, so one purchase costs costeSeleccionado once,
				// whichever case ran.
				Game.current.dinero.level -= costeSeleccionado;
				// Reselects the same name so the slider, level text and next price show the new
				// level, and puedeUpgrade turns false once level 10 is reached.
				CheckName(actualName);
				SaveLoad.MiUpdate();
			}
		} else {
			MenuCompraReal.SetActive(true);
		}
	}

	/// <summary>
	/// Returns the power up.
	/// </summary>
	/// <returns>The power up.</returns>
	public PowerUp GetPowerUp(int id)
	{
		// List.Find returns the first power-up with a matching id, or null when none matches.
		return content.powerUps.Find(p=> p.id == id);
	}

	/// <summary>
	/// Obtiene el power up por el str que le pasemos
	/// </summary>
	/// <returns>PowerUp.</returns>
	/// <param name="name">Name.</param>
	private PowerUp GetPowerUp(string name)
	{
		// Matches powerUpName exactly, case-sensitively, and returns null when no entry has that
		// name; CheckName passes the same names it switches on.
		return content.powerUps.Find(p=> p.powerUpName.Equals(name));
	}

	public void QuitaAviso()
	{
		avisoTipo.SetActive(false);
	}

	/// <summary>
	/// Selects a power-up by name and refreshes the screen. The stored level indexes upgrades to
	/// show upgradeLevel, and if that is under 10, the entry at level + 1 supplies the next price.
	/// Example: DroneShoot at level 4 on a Combinada ship shows upgrades[4].upgradeLevel and costs
	/// upgrades[5].price. The list therefore needs an entry at each index up to the top level. A
	/// name outside the switch only hides the warning and changes actualName.
	/// </summary>
	public void CheckName(string cual)
	{
		// Cleared first so a warning left by the previously selected weapon does not stay on
		// screen.
		avisoTipo.SetActive(false);
		actualName = cual;
		// Looked up once before the switch; every case except GXSpecial indexes into this entry.
		PowerUp powerUp = GetPowerUp(cual);
		
		switch (cual)
		{
			// No ship-class check, so every class can upgrade this weapon.
			case "BasicShoot":
				nombrePower.text = Language.Get("Basic");
				nivelSlide.value = powerUp.upgrades[basicShoot].upgradeLevel;
				nivelTx.text = powerUp.upgrades[basicShoot].upgradeLevel.ToString();
				iconWp.sprite = spriteWp[0];
				iconWp.color = Color.green;

				// The cap comes from the entry's stored upgradeLevel, not from the index, so the
				// asset's data decides where buying stops.
				if (powerUp.upgrades[basicShoot].upgradeLevel < 10)
				{
					costeSeleccionado = powerUp.upgrades[basicShoot + 1].price;
					puedeUpgrade = true;
					Mejora.SetActive(true);
					costePower.text = powerUp.upgrades[basicShoot + 1].price.ToString();
				} else {
					puedeUpgrade = false;
					Mejora.SetActive(false);
					costePower.text = "Full Level";
				}

				break;
			case "DobleShoot":
				nombrePower.text = Language.Get("Doble");
				// Only Defensiva ships can upgrade this. Other classes get the name, the localized
				// UpgradeNo warning and puedeUpgrade false, so UpLevel cannot buy it.
				if (TipoNave == "Defensiva")
				{
					nivelSlide.value = powerUp.upgrades[dobleShoot].upgradeLevel;
					nivelTx.text = powerUp.upgrades[dobleShoot].upgradeLevel.ToString();
					iconWp.sprite = spriteWp[0];
					iconWp.color = Color.red;
					if (powerUp.upgrades[dobleShoot].upgradeLevel < 10)
					{
						costeSeleccionado = powerUp.upgrades[dobleShoot + 1].price;
						puedeUpgrade = true;
						Mejora.SetActive(true);
						costePower.text = powerUp.upgrades[dobleShoot + 1].price.ToString();
					} else {
						puedeUpgrade = false;
						Mejora.SetActive(false);
						costePower.text = "Full Level";
					}

				} else {
					puedeUpgrade = false;
					Mejora.SetActive(false);
					avisoTipo.SetActive(true);
					avisoTx.text = Language.Get("UpgradeNo");
				}

				break;
			case "DiagonalShoot":
				nombrePower.text = Language.Get("EnAla");
				// Combinada only, the same class as DroneShoot; otherwise the UpgradeNo warning
				// shows.
				if (TipoNave == "Combinada")
				{
					nivelSlide.value = powerUp.upgrades[diagonalShoot].upgradeLevel;
					nivelTx.text = powerUp.upgrades[diagonalShoot].upgradeLevel.ToString();
					iconWp.sprite = spriteWp[0];
					iconWp.color = Color.cyan;
					if (powerUp.upgrades[diagonalShoot].upgradeLevel < 10)
					{
						costeSeleccionado = powerUp.upgrades[diagonalShoot + 1].price;
						puedeUpgrade = true;
						Mejora.SetActive(true);
						costePower.text = powerUp.upgrades[diagonalShoot + 1].price.ToString();
					} else {
						puedeUpgrade = false;
						Mejora.SetActive(false);
						costePower.text = "Full Level";
					}
				} else {
					puedeUpgrade = false;
					Mejora.SetActive(false);
					avisoTipo.SetActive(true);
					avisoTx.text = Language.Get("UpgradeNo");
				}

				break;
			case "QuadShoot":
				nombrePower.text = Language.Get("Quad");
				// Ofensiva only, the same class as DroneMisil; otherwise the UpgradeNo warning
				// shows.
				if (TipoNave == "Ofensiva")
				{
					nivelSlide.value = powerUp.upgrades[quadShoot].upgradeLevel;
					nivelTx.text = powerUp.upgrades[quadShoot].upgradeLevel.ToString();
					iconWp.sprite = spriteWp[0];
					iconWp.color = Color.yellow;
					if (powerUp.upgrades[quadShoot].upgradeLevel < 10)
					{
						costeSeleccionado = powerUp.upgrades[quadShoot + 1].price;
						puedeUpgrade = true;
						Mejora.SetActive(true);
						costePower.text = powerUp.upgrades[quadShoot + 1].price.ToString();
					} else {
						puedeUpgrade = false;
						Mejora.SetActive(false);
						costePower.text = "Full Level";
					}
				} else {
					puedeUpgrade = false;
					Mejora.SetActive(false);
					avisoTipo.SetActive(true);
					avisoTx.text = Language.Get("UpgradeNo");
				}

				break;
			case "DroneShoot":
				nombrePower.text = Language.Get("DroneDisp");
				// Combinada only; this case uses a different icon sprite from the shot weapons.
				if (TipoNave == "Combinada")
				{
					nivelSlide.value = powerUp.upgrades[droneShoot].upgradeLevel;
					nivelTx.text = powerUp.upgrades[droneShoot].upgradeLevel.ToString();
					iconWp.sprite = spriteWp[1];
					iconWp.color = Color.yellow;
					if (powerUp.upgrades[droneShoot].upgradeLevel < 10)
					{
						costeSeleccionado = powerUp.upgrades[droneShoot + 1].price;
						puedeUpgrade = true;
						Mejora.SetActive(true);
						costePower.text = powerUp.upgrades[droneShoot + 1].price.ToString();
					} else {
						puedeUpgrade = false;
						Mejora.SetActive(false);
						costePower.text = "Full Level";
					}
				} else {
					puedeUpgrade = false;
					Mejora.SetActive(false);
					avisoTipo.SetActive(true);
					avisoTx.text = Language.Get("UpgradeNo");
				}

				break;
			case "DroneMisil":
				nombrePower.text = Language.Get("DroneMi");
				// Ofensiva only; any other class gets the warning and cannot buy.
				if (TipoNave == "Ofensiva")
				{
					nivelSlide.value = powerUp.upgrades[droneMisil].upgradeLevel;
					nivelTx.text = powerUp.upgrades[droneMisil].upgradeLevel.ToString();
					iconWp.sprite = spriteWp[2];
					iconWp.color = Color.red;
					if (powerUp.upgrades[droneMisil].upgradeLevel < 10)
					{
						costeSeleccionado = powerUp.upgrades[droneMisil + 1].price;
						puedeUpgrade = true;
						Mejora.SetActive(true);
						costePower.text = powerUp.upgrades[droneMisil + 1].price.ToString();
					} else {
						puedeUpgrade = false;
						Mejora.SetActive(false);
						costePower.text = "Full Level";
					}
				} else {
					puedeUpgrade = false;
					Mejora.SetActive(false);
					avisoTipo.SetActive(true);
					avisoTx.text = Language.Get("UpgradeNo");
				}

				break;
			case "ShieldN2":
				nombrePower.text = Language.Get("Escudo");
				// Defensiva only, the same class as DobleShoot.
				if (TipoNave == "Defensiva")
				{
					nivelSlide.value = powerUp.upgrades[shieldN2].upgradeLevel;
					nivelTx.text = powerUp.upgrades[shieldN2].upgradeLevel.ToString();
					iconWp.sprite = spriteWp[4];
					iconWp.color = Color.green;
					if (powerUp.upgrades[shieldN2].upgradeLevel < 10)
					{
						costeSeleccionado = powerUp.upgrades[shieldN2 + 1].price;
						puedeUpgrade = true;
						Mejora.SetActive(true);
						costePower.text = powerUp.upgrades[shieldN2 + 1].price.ToString();
					} else {
						puedeUpgrade = false;
						Mejora.SetActive(false);
						costePower.text = "Full Level";
					}
				} else {
					puedeUpgrade = false;
					Mejora.SetActive(false);
					avisoTipo.SetActive(true);
					avisoTx.text = Language.Get("UpgradeNo");
				}

				break;
			// No ship-class check, like BasicShoot and Magnet.
			case "GXMisil":
				nombrePower.text = Language.Get("MisilAla");
				nivelSlide.value = powerUp.upgrades[gxMisil].upgradeLevel;
				nivelTx.text = powerUp.upgrades[gxMisil].upgradeLevel.ToString();
				iconWp.sprite = spriteWp[5];
				iconWp.color = Color.magenta;
				if (powerUp.upgrades[gxMisil].upgradeLevel < 10)
				{
					costeSeleccionado = powerUp.upgrades[gxMisil + 1].price;
					puedeUpgrade = true;
					Mejora.SetActive(true);
					costePower.text = powerUp.upgrades[gxMisil + 1].price.ToString();
				} else {
					puedeUpgrade = false;
					Mejora.SetActive(false);
					costePower.text = "Full Level";
				}

				break;
			// GXSpecial cannot become buyable: puedeUpgrade is always set false here, and it reads
			// no powerUp data, leaving nombrePower, the slider and the icon as they were.
			case "GXSpecial":
				avisoTipo.SetActive(true);
				// This message is shown as a literal, unlike the other warnings, which go through
				// Language.Get.
				avisoTx.text = "Coming soon";
				puedeUpgrade = false;
				Mejora.SetActive(false);
				costePower.text = string.Empty;
				break;
			// No ship-class check; the next price again comes from the entry at level + 1.
			case "Magnet":
				nombrePower.text = Language.Get("Iman");
				nivelSlide.value = powerUp.upgrades[magnet].upgradeLevel;
				nivelTx.text = powerUp.upgrades[magnet].upgradeLevel.ToString();
				iconWp.sprite = spriteWp[6];
				iconWp.color = Color.white;
				if (powerUp.upgrades[magnet].upgradeLevel < 10)
				{
					costeSeleccionado = powerUp.upgrades[magnet + 1].price;
					puedeUpgrade = true;
					Mejora.SetActive(true);
					costePower.text = powerUp.upgrades[magnet + 1].price.ToString();
				} else {
					puedeUpgrade = false;
					Mejora.SetActive(false);
					costePower.text = "Full Level";
				}

				break;
		}
	}
}
