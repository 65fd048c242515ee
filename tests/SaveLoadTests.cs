/*
 * Drives SaveLoad directly, without the scene: each test builds Game.current by hand, writes it
 * with SaveLoad.MiUpdate under the slot held in SaveLoad.SlotUsado, and reads it back with
 * SaveLoad.Load. The Play base gives every test empty PlayerPrefs and a new cloud store path, so
 * wiping PlayerPrefs partway through leaves only the cloud copy.
 */
using System.IO;
using CloudOnce;
using UnityEngine;
using Xunit;

/// <summary>Slots, shared values and cloud merges, through SaveLoad and CloudVariables.</summary>
public class SaveLoadTests : Play
{
    static void Save(int slot, int basicShoot, int nivel, int dinero)
    {
        // SlotUsado is set before MiUpdate; the asserts below show slot 1 writing unsuffixed keys
        // such as basicShoot, while slots 2 and 3 add their number.
        SaveLoad.SlotUsado = slot;
        Game.current = new Game();
        Game.current.basicShoot.level = basicShoot;
        Game.current.nivel.level = nivel;
        Game.current.dinero.level = dinero;
        SaveLoad.MiUpdate();
    }

    static Game Loaded(int slot)
    {
        // A new Game first, so any field Load does not fill stays at its default; the Cloud-off
        // test reads that default 0.
        Game.current = new Game();
        SaveLoad.Load(slot);
        return Game.current;
    }

    [Fact]
    public void SlotsStayApartShareMoneyAndComeBackFromTheCloudOnANewDevice()
    {
        PlayerPrefs.SetInt("Cloud", 1);
        Save(1, 2, 3, 100);
        Save(2, 5, 6, 250);
        Save(3, 7, 8, 400);
        Assert.Equal(2, PlayerPrefs.GetInt("basicShoot"));
        Assert.Equal(5, PlayerPrefs.GetInt("basicShoot2"));
        Assert.Equal(7, PlayerPrefs.GetInt("basicShoot3"));

        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Cloud", 1);
        Game slot2 = Loaded(2);
        Assert.Equal(5, slot2.basicShoot.level);
        Assert.Equal(6, slot2.nivel.level);
        // Money is shared: all three slots write one value, so the last save, slot 3 with 400, is
        // what slot 2 gets back.
        Assert.Equal(400, slot2.dinero.level);
        Assert.Equal(2, Loaded(1).basicShoot.level);
    }

    [Fact]
    public void LoadLeavesTheGameAloneUnlessCloudIsOn()
    {
        Save(1, 2, 3, 100);
        PlayerPrefs.SetInt("Cloud", 0);
        Assert.Equal(0, Loaded(1).basicShoot.level);
    }

    [Fact]
    public void CloudMergeKeepsTheHighestNumberAndTheLatestName()
    {
        PlayerPrefs.SetInt("Cloud", 1);
        CloudVariables.basicShoot = 5;
        CloudVariables.navename1 = "NaveOfensiva";
        Cloud.Storage.Save();
        PlayerPrefs.DeleteAll();
        CloudVariables.basicShoot = 2;
        CloudVariables.dinero = 900;
        CloudVariables.navename1 = "NaveCombinada";
        // The stored copy has basicShoot 5 and no dinero; Load keeps 5 over the local 2, the local
        // 900 dinero and the local name.
        Cloud.Storage.Load();
        Assert.Equal(5, CloudVariables.basicShoot);
        Assert.Equal(900, CloudVariables.dinero);
        Assert.Equal("NaveCombinada", CloudVariables.navename1);
    }

    [Fact]
    public void AnUnreadableStoreReportsAFailedLoadAndKeepsLocalValues()
    {
        CloudVariables.nivel2 = 4;
        File.WriteAllText(System.Environment.GetEnvironmentVariable("CLOUDONCE_STORE"), "{ not json");
        bool? result = null;
        System.Action<bool> done = ok => result = ok;
        Cloud.OnCloudLoadComplete += done;
        Cloud.Storage.Load();
        // Removed right away because Cloud is static and the handler would otherwise stay attached
        // in later tests.
        Cloud.OnCloudLoadComplete -= done;
        Assert.False(result);
        Assert.Equal(4, CloudVariables.nivel2);
    }
}
