/*
 * Drives single scene scripts through the Play harness. Each test first calls Launch or InMenu,
 * then spawns pooled prefabs or finds scene objects. It advances time and input with Run commands
 * such as wait, key, hit and Object.Method calls. It then checks positions, velocities, component
 * fields and PlayerPrefs. Blinking and pulsing are checked by sampling every 0.05 s and collecting
 * the values seen, not by exact frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The first commit's small scripts, as placed in the Play scene.</summary>
public class BehaviourTests : Play
{
    /// <summary>
    /// Spawns through the pool with identity rotation and returns the GameObject, so tests read
    /// components and activeSelf on whatever instance the pool hands out.
    /// </summary>
    static GameObject Spawn(string prefab, Vector3 at) => PoolManager.Spawn(prefab, at, Quaternion.identity).gameObject;

    [Fact]
    public void TheBackgroundLaysTilesOneLengthApartScrollsAndChangesMap()
    {
        // tutorialDone false is the first-run path, whose tiles are all Escena30. Rounded to one
        // decimal, their z positions are 10 apart: -8.3, 1.7, 11.7.
        Launch(tutorialDone: false);
        List<GameObject> tiles = Get<CreaBack>("CreaDeco").obescenes;
        Assert.All(tiles, t => Assert.Equal("Escena30(Clone)", t.name));
        Assert.Equal(new[] { -8.3f, 1.7f, 11.7f }, tiles.Take(3).Select(t => (float)System.Math.Round(t.transform.position.z, 1)));

        // One second of wait moves CameraDeco 10 units along z; five seconds later the first tile
        // lies beyond z 60.
        float camera = Find("CameraDeco").transform.position.z;
        Run("wait 1");
        Assert.Equal(camera + 10, Find("CameraDeco").transform.position.z, 1);
        Run("wait 5");
        Assert.True(tiles[0].transform.position.z > 60);

        // From the Escena30 start, one E press gives Escena1 and CambiMapa 7 jumps to Escena7.
        // Thirty more presses from 7 land on Escena0, so the map index wraps instead of running
        // past the last map.
        Run("key E");
        Assert.Equal("Escena1(Clone)", Get<CreaBack>("CreaDeco").obescenes[0].name);
        Run("CameraDeco.CambiMapa 7");
        Assert.Equal("Escena7(Clone)", Get<CreaBack>("CreaDeco").obescenes[0].name);
        for (int i = 0; i < 30; i++) Run("key E");
        Assert.Equal("Escena0(Clone)", Get<CreaBack>("CreaDeco").obescenes[0].name);

        // With PrimeraPartida set, a plain Launch takes the map from EscenaActual rather than the
        // first-run map.
        PlayerPrefs.SetInt("PrimeraPartida", 1);
        PlayerPrefs.SetInt("EscenaActual", 5);
        Launch();
        Assert.Equal("Escena5(Clone)", Get<CreaBack>("CreaDeco").obescenes[0].name);
    }

    [Fact]
    public void RocksFarFromTheBackgroundMakerTurnOff()
    {
        Launch();
        Run("wait 2");
        // Only rocks that are inactive under an active parent count as turned off. Every such rock
        // must be more than 60 units from CreaDeco.
        var off = Engine.Objects.Where(g => g.name == "Roca" && g.transform.parent.gameObject.activeInHierarchy && !g.activeSelf).ToList();
        Assert.NotEmpty(off);
        Assert.All(off, r => Assert.True(Vector3.Distance(r.transform.position, Find("CreaDeco").transform.position) > 60));
    }

    [Fact]
    public void ShotsMoveAndEnemyShotsHoldStillWhilePaused()
    {
        InMenu();
        var ata = Spawn("AtaEne", Vector3.zero);
        Run("wait 0.15");
        // AtaEne reaches z speed 3 on layer 11. After it is deactivated, the next AtaEne from the
        // pool starts at zero velocity, so speed is not carried over on reuse.
        Assert.Equal(3, ata.GetComponent<Rigidbody>().velocity.z, 3);
        Assert.Equal(11, ata.layer);
        ata.SetActive(false);
        Assert.Equal(Vector3.zero, Spawn("AtaEne", Vector3.zero).GetComponent<Rigidbody>().velocity);

        var shot = Spawn("DisparoEnemigo", Vector3.zero);
        Run("wait 0.5");
        Assert.True(shot.transform.position.z > 0);
        // In the Pausa state the enemy shot keeps its exact position for a full second, and it
        // moves again after Jugando.
        Run("Gestor.Estadeando Pausa", "wait 0.1");
        Vector3 held = shot.transform.position;
        Run("wait 1");
        Assert.Equal(held, shot.transform.position);
        Run("Gestor.Estadeando Jugando", "wait 0.2");
        Assert.NotEqual(held, shot.transform.position);
        // Leaving the camera's view deactivates the shot.
        shot.SendMessage("OnBecameInvisible");
        Assert.False(shot.activeSelf);
    }

    [Fact]
    public void ADoubleShotHitsWithItsDamageSpawnsItsImpactAndReturnsToThePool()
    {
        InMenu();
        // DispDouble 3 becomes the bullet's Damage. One hit therefore takes the Caza from 5 to 2
        // life, deactivates the bullet and leaves exactly one active Impacto.
        PlayerPrefs.SetInt("DispDouble", 3);
        var bullet = Spawn("BalaDoble", Vector3.zero);
        var enemy = Spawn("Caza", new Vector3(0, 0, 5));
        enemy.GetComponent<BaseVida>().mivida = 5;
        Run("wait 0.1", "hit BalaDoble(Clone) Caza(Clone)");
        Assert.Equal(3, bullet.GetComponent<BalaDamage>().Damage);
        Assert.Equal(2, enemy.GetComponent<BaseVida>().mivida);
        Assert.False(bullet.activeSelf);
        Assert.Equal(1, Active("Impacto(Clone)"));

        var meteor = Spawn("Meteor", Vector3.zero);
        Run("wait 0.1");
        // A spawned Meteor spins, with an angular speed above zero and at most 2 rad/s.
        float spin = meteor.GetComponent<Rigidbody>().angularVelocity.magnitude;
        Assert.InRange(spin, 0.0001f, 2f);
    }

    [Fact]
    public void TheShieldTurnsOffMissilesAndBlinksForThreeSecondsEndingVisible()
    {
        InMenu();
        GameObject shield = Find("NaveDefensiva").transform.Find("Escudo").gameObject;
        shield.SetActive(true);
        var render = shield.GetComponent<MeshRenderer>();
        var seen = new HashSet<bool>();
        // Twenty samples must see the renderer both on and off, i.e. blinking. After the
        // three-second window it is on in every sample.
        for (int i = 0; i < 20; i++) { Run("wait 0.05"); seen.Add(render.enabled); }
        Assert.Equal(2, seen.Count);
        Run("wait 3");
        for (int i = 0; i < 20; i++) { Run("wait 0.05"); Assert.True(render.enabled); }

        var missile = Spawn("DisparoEnemigo", Vector3.zero);
        // A hit between Escudo and an enemy shot deactivates the shot.
        Run("hit Escudo DisparoEnemigo(Clone)");
        Assert.False(missile.activeSelf);
        var estela = Spawn("Estela", Vector3.zero);
        // miInit places Estela at the given point; it is still active at 2.9 s and off by 3.1 s.
        estela.GetComponent<DisablePlayerTime>().miInit(new Vector3(1, 2, 3));
        Assert.Equal(new Vector3(1, 2, 3), estela.transform.position);
        Run("wait 2.9");
        Assert.True(estela.activeSelf);
        Run("wait 0.2");
        Assert.False(estela.activeSelf);
    }

    [Fact]
    public void GemsCountDiamondsAndFlyToTheShipThenToTheCounter()
    {
        InMenu();
        // Magnet level 4 pulls a gem 20 units ahead toward the ship within a second. Touching it
        // adds one diamond and plays GemaPopTxt, and by 3 s the gem is off with one Chispa active.
        // A Reward then adds 10, for diamonds + 11 in total.
        Game.current.magnet.level = 4;
        int diamonds = MasterCore.misDiam;
        var gem = Spawn("Gema", new Vector3(0, 0, 20));
        float start = Vector3.Distance(gem.transform.position, GestorCosas.miNave.position);
        Run("wait 1");
        Assert.True(Vector3.Distance(gem.transform.position, GestorCosas.miNave.position) < start);
        Run("hit NaveDefensiva Gema(Clone)");
        Assert.Equal(diamonds + 1, MasterCore.misDiam);
        Assert.Equal("GemaPopTxt", Get<Animation>("NaveDefensiva").lastPlayed);
        Run("wait 3");
        Assert.False(gem.activeSelf);
        Assert.Equal(1, Active("Chispa(Clone)"));
        Spawn("Reward", Vector3.zero);
        Run("hit NaveDefensiva Reward(Clone)");
        Assert.Equal(diamonds + 11, MasterCore.misDiam);
    }

    [Fact]
    public void EffectsPulseShrinkLightAndRestore()
    {
        InMenu();
        Transform jugar = Find("Jugar").transform;
        var scales = new List<float>();
        // Jugar's x scale is sampled for 2 s. It must equal exactly 1.2f at some sample and later
        // come back within 0.001 of 1.
        for (int i = 0; i < 40; i++) { Run("wait 0.05"); scales.Add(jugar.localScale.x); }
        int top = scales.IndexOf(1.2f);
        Assert.True(top >= 0 && scales.Skip(top).Any(x => System.Math.Abs(x - 1f) < 0.001f));

        var leds = Get<ControlLed>("Leds").leds;
        var lit = leds.Select(l => new HashSet<bool>()).ToArray();
        // Over 1.5 s of samples, each of the first three leds must be seen both enabled and
        // disabled.
        for (int i = 0; i < 30; i++) { Run("wait 0.05"); for (int l = 0; l < 3; l++) lit[l].Add(leds[l].enabled); }
        Assert.All(lit, states => Assert.Equal(2, states.Count));

        var chispa = Spawn("Chispa", Vector3.zero);
        var particles = chispa.GetComponent<PoolParticleHelper>();
        // Play starts the particles and shows the mesh. After 0.6 s the scale has shrunk to zero,
        // and deactivating stops the particles and hides the mesh.
        particles.Play();
        Assert.True(chispa.GetComponent<ParticleSystem>().isPlaying && chispa.GetComponent<MeshRenderer>().enabled);
        Run("wait 0.6");
        Assert.Equal(Vector3.zero, chispa.transform.localScale);
        chispa.SetActive(false);
        Assert.False(chispa.GetComponent<ParticleSystem>().isPlaying || chispa.GetComponent<MeshRenderer>().enabled);

        // SuperCam turns fog off in OnPreRender and restores it in OnPostRender.
        RenderSettings.fog = true;
        Find("SuperCam").SendMessage("OnPreRender");
        Assert.False(RenderSettings.fog);
        Find("SuperCam").SendMessage("OnPostRender");
        Assert.True(RenderSettings.fog);
    }

    [Fact]
    public void TheBossTurretFacesTheShipAndThePortalPausesWithTheGame()
    {
        InMenu();
        var boss = Spawn("Boss", new Vector3(0, 0, 30));
        // Torreta already faces the ship on spawn, within 0.01 of the unit direction from the
        // spawn point, and its facing changes over the next 0.5 s.
        Vector3 aim = boss.transform.Find("Torreta").forward;
        Assert.True(Vector3.Distance(aim, (GestorCosas.miNave.position - new Vector3(0, 0, 30)).normalized) < 0.01f);
        Run("wait 0.5");
        Assert.NotEqual(aim, boss.transform.Find("Torreta").forward);

        // LoadSimple places Portal at z -10, and it then moves forward. Under Pausa it holds for a
        // second, and it advances again after Jugando.
        Run("Gestor.LoadSimple", "wait 0.3");
        Transform portal = Find("Portal").transform;
        Assert.Equal(new Vector3(0, 0, -10), portal.position);
        Run("wait 0.5");
        Assert.True(portal.position.z > -10);
        Run("Gestor.Estadeando Pausa");
        Vector3 held = portal.position;
        Run("wait 1");
        Assert.Equal(held, portal.position);
        Run("Gestor.Estadeando Jugando", "wait 1");
        Assert.True(portal.position.z > held.z);
    }
}
