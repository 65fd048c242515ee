/*
 * Exercises the shop panel in a launched scene: commands sent through Run call the shop's methods,
 * and the Text helper reads labels under the Shop object by child path. Prices, levels and
 * ship-class rules are checked through those labels and through Game.current and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    static string Text(string name) => Find("Shop").transform.Find(name).GetComponent<Text>().text;

    [Fact]
    public void OneMarketControllerSurvivesSceneReloadsWithThePowerUps()
    {
        Launch();
        var first = MarketContentController.instance;
        // Loading the main scene twice must keep the first controller as the only one in the
        // scene, with its power-up list intact.
        Run("Gestor.aMain", "wait 0.1", "Gestor.aMain", "wait 0.1");
        Assert.Same(first, MarketContentController.instance);
        Assert.Single(Engine.Objects, g => g.GetComponent<MarketContentController>() != null);
        Assert.Equal(10, first.powerUps.Count);
        Assert.Equal(11, first.powerUps.Single(p => p.powerUpName == "Magnet").upgrades.Count);
    }

    [Fact]
    public void CheckNameShowsTheWeaponOrWhyItCannotBeUpgraded()
    {
        InMenu(0);
        Run("Shop.CheckName DobleShoot");
        Assert.Equal("Double shot", Text("Nombre"));
        Assert.Equal("0", Text("NivelTx"));
        Assert.Equal("100", Text("Coste"));
        Assert.Equal(Color.red, Get<Image>("Icono").color);
        Assert.NotNull(Find("Mejora"));
        Assert.Null(Find("Aviso"));

        Run("Shop.CheckName QuadShoot");
        Assert.Equal("Your ship's class cannot use this weapon", Text("Aviso/Texto"));
        Assert.Null(Find("Mejora"));

        Run("Shop.CheckName GXSpecial");
        Assert.Equal("Coming soon", Text("Aviso/Texto"));
        Assert.Equal("", Text("Coste"));

        Run("Shop.QuitaAviso");
        Assert.Null(Find("Aviso"));

        // Load makes the shop reread Game.current, so the Magnet level 10 set here is the one
        // CheckName sees.
        Game.current.magnet.level = 10;
        Get<PowerUpsController>("Shop").Load();
        Run("Shop.CheckName Magnet");
        Assert.Equal("Full Level", Text("Coste"));
        Assert.Null(Find("Mejora"));
    }

    [Fact]
    public void UpLevelChargesTheShownPriceAndSavesOrOpensTheRealMoneyMenu()
    {
        InMenu(1);
        // Without enough money the upgrade opens the real-money menu and the level stays 0.
        Run("Shop.CheckName DiagonalShoot", "Shop.UpLevel");
        Assert.NotNull(Find("CompraReal"));
        Assert.Equal(0, Game.current.diagonalShoot.level);

        Run("Shop.GiveMeMoney");
        Assert.Equal(500, PlayerPrefs.GetInt("dinero"));
        // The shown price is 100 here: 500 minus 100 leaves 400, saved to PlayerPrefs at once, and
        // the next level costs 300.
        Run("Shop.UpLevel");
        Assert.Equal(1, Game.current.diagonalShoot.level);
        Assert.Equal(400, Game.current.dinero.level);
        Assert.Equal(1, PlayerPrefs.GetInt("diagonalShoot"));
        Assert.Equal(400, PlayerPrefs.GetInt("dinero"));
        Assert.Equal("1", Text("NivelTx"));
        Assert.Equal("300", Text("Coste"));
    }
}
