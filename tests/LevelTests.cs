/*
 * Runs whole levels through the Play harness. StartLevel1 goes to the menu and calls LoadSimple,
 * and each Level.Siguiente call moves the level script on. The tests check counts of active
 * clones, the text Run returns for show, and the boss life line. Other tests cover a level number
 * with no data or with an unknown prefab, and pause and death states during a level. Rewarded and
 * forced videos are also tested, setting money, weapon and ad counters by the ad outcome.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Starts from the menu so LoadSimple always begins the game from the same point.
    /// </summary>
    static void StartLevel1()
    {
        InMenu();
        Run("Gestor.LoadSimple");
    }

    [Fact]
    public void Level1PlaysItsScriptThroughAWaveAndTheBossToTheEnd()
    {
        StartLevel1();
        // Level 1 uses the Escena3 map. Its intro line appears within 2 s while no Caza is active
        // yet, so the script waits for Level.Siguiente.
        Assert.Equal("Escena3(Clone)", Get<CreaBack>("CreaDeco").obescenes[0].name);
        Assert.Contains("Xitara/Say: Enemy fighters ahead", Run("wait 2", "show"));
        Assert.Equal(0, Active("Caza(Clone)"));

        // After Siguiente, one Caza arrives below z 30 and a Meteor moves. Three Enemy clones are
        // active 3 s later.
        Run("Level.Siguiente", "wait 1");
        Assert.Equal(1, Active("Caza(Clone)"));
        Assert.True(Find("Caza(Clone)").transform.position.z < 30);
        Assert.NotEqual(Vector3.zero, Get<Rigidbody>("Meteor(Clone)").velocity);
        Assert.Equal(0, Active("Enemy(Clone)"));

        Run("wait 3");
        Assert.Equal(3, Active("Enemy(Clone)"));
        Assert.Contains("Roy/Say: Something big", Run("show"));
        Vector3 camera = Find("SuperCam").transform.position;
        // Three Bala hits are needed: after two there is no Reward. The third spawns one within
        // 0.5 of the Enemy's last position and shakes SuperCam, which is back in place 0.6 s
        // later.
        Run("hit Enemy(Clone) Bala", "hit Enemy(Clone) Bala");
        Assert.Equal(0, Active("Reward(Clone)"));
        Vector3 last = Find("Enemy(Clone)").transform.position;
        Run("hit Enemy(Clone) Bala");
        Assert.Equal(1, Active("Reward(Clone)"));
        Assert.True(Vector3.Distance(last, Find("Reward(Clone)").transform.position) < 0.5f);
        Run("wait 0.1");
        Assert.NotEqual(camera, Find("SuperCam").transform.position);
        Run("wait 0.5");
        Assert.Equal(camera, Find("SuperCam").transform.position);

        // The boss stage shows BossLife 5/5 with the Jefe clip, and each Bala hit takes one. The
        // fifth hit removes the Boss, leaves one SuperReward and removes JefeSL.
        Run("Level.Siguiente", "wait 0.1");
        Assert.Contains("BossLife: 5/5", Run("show"));
        Assert.Equal("Jefe", Get<AudioSource>("Musica").clip.name);
        Run("hit Boss(Clone) Bala", "hit Boss(Clone) Bala", "wait 0.1");
        Assert.Contains("BossLife: 3/5", Run("show"));
        Run("hit Boss(Clone) Bala", "hit Boss(Clone) Bala", "hit Boss(Clone) Bala", "wait 0.1");
        Assert.Equal(0, Active("Boss(Clone)"));
        Assert.Equal(1, Active("SuperReward(Clone)"));
        Assert.Null(Find("JefeSL"));
        Assert.Contains("Bia/Say: The sector is clear", Run("show"));

        // The last Siguiente shows Final with no Pausa object, and the whole run must log no
        // engine errors.
        Run("Level.Siguiente");
        Assert.Equal(1, Active("Final(Clone)"));
        Assert.Null(Find("Pausa"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnUnknownLevelOrPrefabIsReportedAndStopsTheScript()
    {
        // Writes a level file into Resources beside the test binaries. Its unknown prefab on the
        // first line must stop the script, so the dice line after it never creates Xitara. Level
        // 42 has no file, and that is reported in the log.
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Level97.txt"), "spawn Nadie 0 1 1 1\ndice xitara L1Intro\n");
        InMenu();
        Game.current.nivel.level = 42;
        Run("Gestor.LoadSimple");
        Assert.Contains("No tenemos datos para nivel 42", log.ToString());
        Game.current.nivel.level = 97;
        Run("Gestor.LoadSimple", "wait 1");
        Assert.Contains("Prefab not found in level prefab dict: Nadie", log.ToString());
        Assert.Null(Find("Xitara"));
    }

    [Fact]
    public void PauseHoldsTheScriptAndMoversAndTheBossFightAndDeathRecyclesThePool()
    {
        StartLevel1();
        // Pausing 0.5 s into the wave freezes the Caza, zeroes Meteor velocity and keeps every
        // Enemy away for 4 s. One second after Jugando, all three are active.
        Run("Level.Siguiente", "wait 0.5", "Gestor.Estadeando Pausa", "wait 0.1");
        Vector3 held = Find("Caza(Clone)").transform.position;
        Run("wait 4");
        Assert.Equal(held, Find("Caza(Clone)").transform.position);
        Assert.Equal(Vector3.zero, Get<Rigidbody>("Meteor(Clone)").velocity);
        Assert.Equal(0, Active("Enemy(Clone)"));

        Run("Gestor.Estadeando Jugando", "wait 1");
        Assert.NotEqual(held, Find("Caza(Clone)").transform.position);
        Assert.Equal(3, Active("Enemy(Clone)"));

        Run("hit Enemy(Clone) Bala", "hit Enemy(Clone) Bala", "hit Enemy(Clone) Bala", "Level.Siguiente", "wait 0.1");
        // Pausing and resuming just before the boss hits must not break the fight: five hits still
        // end it with one SuperReward.
        Run("Gestor.Estadeando Pausa", "Gestor.Estadeando Jugando");
        Run("hit Boss(Clone) Bala", "hit Boss(Clone) Bala", "hit Boss(Clone) Bala", "hit Boss(Clone) Bala", "hit Boss(Clone) Bala", "wait 0.1");
        Assert.Equal(1, Active("SuperReward(Clone)"));
        Assert.Null(Find("JefeSL"));

        // The Muerto state deactivates every Caza, Enemy and Meteor, and a later Siguiente does
        // not bring JefeSL back.
        Run("Gestor.Estadeando Muerto");
        Assert.Equal(0, Active("Caza(Clone)") + Active("Enemy(Clone)") + Active("Meteor(Clone)"));
        Run("Level.Siguiente", "wait 1");
        Assert.Null(Find("JefeSL"));
    }

    [Fact]
    public void RewardedVideosStartACoinOrWeaponGameWhenFinishedAndANormalOneOtherwise()
    {
        InMenu();
        // A Skipped ad leaves the coin level at 0 but still starts a normal game, and RewardWeapon
        // leaves DispBasic at 1. A Finished ad raises DispBasic to 2 and sets contadorAds to 5.
        Advertisement.Outcome = ShowResult.Skipped;
        Run("Gestor.RewardCoin");
        Assert.Equal(0, Game.current.dinero.level);
        Assert.NotNull(Find("Level"));
        Run("Gestor.RewardWeapon");
        Assert.Equal(1, PlayerPrefs.GetInt("DispBasic"));

        Advertisement.Outcome = ShowResult.Finished;
        Run("Gestor.RewardWeapon");
        Assert.Equal(2, PlayerPrefs.GetInt("DispBasic"));
        Assert.Equal(5, GestorEndLevel.contadorAds);
        // A finished coin reward stores 100 dinero and puts DispBasic back to 1.
        Run("Gestor.RewardCoin");
        Assert.Equal(100, PlayerPrefs.GetInt("dinero"));
        Assert.Equal(1, PlayerPrefs.GetInt("DispBasic"));

        // ForcedVideo also sets contadorAds to 5, here starting from 0.
        GestorEndLevel.contadorAds = 0;
        Run("Gestor.ForcedVideo");
        Assert.Equal(5, GestorEndLevel.contadorAds);
    }
}
