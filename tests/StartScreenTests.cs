/*
 * Walks the start of the game through the scene: the tutorial on a first launch, the slot menu,
 * new, loaded and deleted slots, and the offline overlay. Commands such as wait and show go
 * through Run; state is read back from PlayerPrefs, CloudVariables, the cloud store file and the
 * scene's objects.
 */
using System.IO;
using CloudOnce;
using CloudOnce.Internal.Utils;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests : Play
{
    [Fact]
    public void FirstLaunchPlaysTheTutorialThenShowsTheSlotMenu()
    {
        // Without PrimeraPartida set, launch opens the tutorial instead of the slot menu;
        // finishing the tutorial sets the key to 2.
        Launch(tutorialDone: false);
        Assert.Null(Find("MenuPartidas"));
        Assert.Contains("Welcome aboard", Run("show"));
        Run("Level.Siguiente", "Level.Siguiente");
        Assert.NotNull(Find("Circulo"));
        Run("Level.quitaCirculo", "wait 4.1");
        Assert.Contains("guns fire faster", Run("show"));
        Run("Level.Siguiente", "wait 2.5");
        Assert.Equal(1.5f, Get<GestorCosas>("Gestor").rateDisparo);
        Assert.True(Get<GestorCosas>("Gestor").naves[0].transform.Find("Misil").gameObject.activeSelf);
        Assert.Contains("A target is coming", Run("show"));
        Run("Level.Siguiente", "wait 0.1");
        Assert.Null(Find("Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("PrimeraPartida"));
        Run("wait 1.1");
        Assert.Contains("Slot1/Nave: Empty", Run("show"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SlotMenuShowsLocalValuesFirstAndCloudValuesWhenTheKeyIsMissing()
    {
        // Slot 1 has a local nivel key, so its 4 wins over the cloud 7; slot 2 has none and shows
        // the cloud 6; slot 3 has neither and shows level 1 and Empty.
        PlayerPrefs.SetInt("nivel", 4);
        CloudVariables.nivel = 7;
        CloudVariables.nivel2 = 6;
        CloudVariables.navename2 = "NaveCombinada";
        Launch();
        string screen = Run("wait 1.1", "show");
        Assert.Contains("Slot1/Nivel: 4", screen);
        Assert.Contains("Slot2/Nivel: 6", screen);
        Assert.Contains("Slot2/Nave: NaveCombinada", screen);
        Assert.Contains("Slot3/Nivel: 1", screen);
        Assert.Contains("Slot3/Nave: Empty", screen);
    }

    [Fact]
    public void NewGameInAnEmptySlotSavesTheChosenShipLocallyAndInTheCloud()
    {
        // Money set before launch carries into the new game: 300 here, kept as Game.current.dinero
        // after picking ship 2, which is NaveOfensiva.
        PlayerPrefs.SetInt("dinero", 300);
        Launch();
        Run("wait 1.1", "Gestor.GraboSlot 1");
        Assert.NotNull(Find("PanelNaves"));
        Assert.Null(Find("MenuPartidas"));
        Run("PanelNaves.Elige 2");
        Assert.Equal("NaveOfensiva", PlayerPrefs.GetString("navename1"));
        Assert.Equal(2, PlayerPrefs.GetInt("nave"));
        Assert.Equal(1, PlayerPrefs.GetInt("nivel"));
        Assert.Equal(300, Game.current.dinero.level);
        Assert.Equal("Ofensiva", PlayerPrefs.GetString("ClaseNaveWp"));
        Assert.Equal(1, PlayerPrefs.GetInt("Logro2"));
        Assert.NotNull(Find("MenuPrincipal"));
        Assert.NotNull(Find("NaveOfensiva"));
        Assert.Null(Find("NaveDefensiva"));
        Assert.Contains("NaveOfensiva", File.ReadAllText(System.Environment.GetEnvironmentVariable("CLOUDONCE_STORE")));
    }

    [Fact]
    public void OnlySlotOneUnlocksTheAchievement()
    {
        Launch();
        Run("wait 1.1", "Gestor.GraboSlot 3", "PanelNaves.Elige 1");
        Assert.Equal(0, PlayerPrefs.GetInt("Logro2"));
        Assert.Equal("NaveCombinada", PlayerPrefs.GetString("navename3"));
        // Choosing ship 1 in slot 3 leaves slot 1's name key reading Empty and Logro2 unset.
        Assert.Equal("Empty", PlayerPrefs.GetString("navename1"));
    }

    [Fact]
    public void LoadingAUsedSlotFillsTheGameFromThatSlotsKeys()
    {
        CloudVariables.navename2 = "NaveCombinada";
        PlayerPrefs.SetInt("nave2", 1);
        PlayerPrefs.SetInt("nivel2", 5);
        PlayerPrefs.SetInt("basicShoot2", 3);
        // The unsuffixed basicShoot 9 belongs to slot 1, so loading slot 2 must take 3 from
        // basicShoot2.
        PlayerPrefs.SetInt("basicShoot", 9);
        Launch();
        Run("wait 1.1", "Gestor.GraboSlot 2");
        Assert.Equal(5, Game.current.nivel.level);
        Assert.Equal(3, Game.current.basicShoot.level);
        Assert.NotNull(Find("NaveCombinada"));
        Assert.Equal("Combinada", PlayerPrefs.GetString("ClaseNaveWp"));
    }

    [Fact]
    public void DeletingASlotAsksFirstThenResetsItAndReturnsToTheSlotMenu()
    {
        Launch();
        NewGame(1, 0);
        Game.current.basicShoot.level = 4;
        // Saves basicShoot 4 to slot 1 before relaunching, so the deletion below has a value to
        // clear.
        SaveLoad.MiUpdate();
        Launch();
        Assert.Contains("Slot1/Nave: NaveDefensiva", Run("wait 1.1", "show"));
        Run("Gestor.DeleteParty 1");
        Assert.NotNull(Find("PreguntaBorra"));
        // Declining keeps the saved 4; confirming resets the key to 0, the cloud level to 1 and
        // the name to Empty, then closes the slot menu.
        Run("Gestor.NoBorra");
        Assert.Null(Find("PreguntaBorra"));
        Assert.Equal(4, PlayerPrefs.GetInt("basicShoot"));
        Run("Gestor.DeleteParty 1", "Gestor.SiBorra");
        Assert.Equal(0, PlayerPrefs.GetInt("basicShoot"));
        Assert.Equal(1, CloudVariables.nivel);
        Assert.Equal("Empty", CloudVariables.navename1);
        Assert.Contains("\"Empty\"", File.ReadAllText(System.Environment.GetEnvironmentVariable("CLOUDONCE_STORE")));
        Assert.Null(Find("MenuPartidas"));
        // Two waits bring the slot menu back, now showing slot 1 empty.
        Run("wait 1.3", "wait 1.1");
        Assert.Contains("Slot1/Nave: Empty", Run("show"));
    }

    [Fact]
    public void WithoutAConnectionTheOverlayOffersRetryAndQuit()
    {
        InternetConnectionUtils.Offline = true;
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Launch();
        Assert.Contains("Internet Connection required...", Run("show"));
        Assert.NotNull(Find("Cargar"));
        // The retry runs while still offline: the overlay text switches to loading and the Cargar
        // button goes; once back online and after wait 3, the load overlay is gone and the slot
        // menu shows.
        Run("Gestor.CargoAntiguo");
        Assert.Equal("Loading, please wait...", Get<Text>("Aviso").text);
        Assert.Null(Find("Cargar"));
        InternetConnectionUtils.Offline = false;
        Run("wait 3");
        Assert.Null(Find("LoadCosas"));
        Assert.NotNull(Find("MenuPartidas"));
        Run("Gestor.NoCargo");
        // NoCargo ends by raising Application.quitting; the handler is removed because that event
        // is static.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
