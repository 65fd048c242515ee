// The Play scene (build index 0), set up as the Inspector would have it: every object is created
// inactive with its components and public fields, then activated in an order where the objects
// that scripts look up by name exist first. Prefabs are inactive objects; art is blank.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class PlayScene
{
    /// <summary>
    /// Creates a named, tagged object. A root (no parent) always starts inactive, whatever active
    /// says, so its scripts wait for the activation loop at the end of Build. Roots left out of
    /// that loop stay inactive as prefabs or for scripts to switch on. A child is parented first
    /// and then gets the requested state, so Obj("Misil", ship, active: false) stays hidden even
    /// after the ship is activated.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent == null) g.SetActive(false);
        else
        {
            g.transform.parent = parent.transform;
            g.SetActive(active);
        }
        return g;
    }

    /// <summary>
    /// Sets the world position and returns the same object, so it chains after Obj, as in
    /// Obj("SuperCam").At(0, 20, -10).
    /// </summary>
    static GameObject At(this GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Host.Show prints each active Text with its full path, so same-named labels stay apart, e.g.
    /// Canvas/MenuPartidas/Slot1/Nivel and Canvas/MenuPartidas/Slot2/Nivel.
    /// </summary>
    static Text Label(string name, GameObject parent, bool active = true) => Obj(name, parent, active: active).AddComponent<Text>();

    /// <summary>
    /// A speaker of the level: a child with a Button and a "Say" label under it.
    /// </summary>
    static GameObject Talker(string name, GameObject level)
    {
        var g = Obj(name, level);
        g.AddComponent<Button>();
        Label("Say", g);
        return g;
    }

    /// <summary>
    /// Ships are roots, so they stay inactive here; GestorCosas.MenuStart shows only the one at
    /// index Game.current.nave.level. GestorCosas.activaMisil finds the hidden "Misil" child by
    /// that exact name.
    /// </summary>
    static GameObject Ship(string name, TypoNave clase)
    {
        var ship = Obj(name, tag: "Player");
        ship.AddComponent<BoxCollider>();
        ship.AddComponent<ClaseNave>().miClase = clase;
        ship.AddComponent<AnimaCosas>().miAnimGem = ship.AddComponent<Animation>();
        Obj("Misil", ship, active: false);
        var shield = Obj("Escudo", ship, "Shield", false);
        shield.AddComponent<BoxCollider>();
        shield.AddComponent<Disable>();
        shield.AddComponent<Blink>().miRender = shield.AddComponent<MeshRenderer>();
        return ship;
    }

    /// <summary>
    /// All pickups get the same two targets, Contador and Salida, passed in by Build.
    /// </summary>
    static GameObject Pickup(string name, string tag, Transform toCounter, Transform away)
    {
        var g = Obj(name, tag: tag);
        var move = g.AddComponent<ToPlayer>();
        move.miBox = g.AddComponent<BoxCollider>();
        move.speedTo = 20;
        move.speedRota = 90;
        // Linear from value 1 at time 0 down to 0 at time 20, so at 10 it gives 0.5.
        move.distanceVsSpeed = AnimationCurve.Linear(0, 1, 20, 0);
        // A prefab name, not an object: it matches the Chispa effect in the pool, and
        // PoolManager's by-name Spawn logs an error and returns null for a name not among its
        // prefabs.
        move.PartisFin = "Chispa";
        move.finaltarget = toCounter;
        move.endTarget = away;
        return g;
    }

    static GameObject Effect(string name)
    {
        var g = Obj(name);
        g.AddComponent<ParticleSystem>();
        g.AddComponent<MeshRenderer>();
        g.AddComponent<PoolParticleHelper>();
        return g;
    }

    /// <summary>
    /// Returns the script itself, typed, so callers can set its fields; its Rigidbody is reached
    /// from it, as with meteor.GetComponent&lt;Rigidbody&gt;().
    /// </summary>
    static T Mover<T>(string name, string tag) where T : MonoBehaviour
    {
        var g = Obj(name, tag: tag);
        g.AddComponent<BoxCollider>();
        g.AddComponent<Rigidbody>();
        return g.AddComponent<T>();
    }

    public static void Build()
    {
        // Cameras and the scrolling background: scripts find them by name.
        var superCam = Obj("SuperCam").At(0, 20, -10);
        superCam.AddComponent<Camera>();
        // This shake goes only to the Enemy prefab's BaseVida below, so only that enemy's death
        // calls Agita on SuperCam.
        var zumba = superCam.AddComponent<AgitaCam>();
        superCam.AddComponent<CamaraFog>();
        var camNivel = superCam.AddComponent<CamNivel>();

        var camDeco = Obj("CameraDeco").At(0, 0, -20);
        camDeco.AddComponent<Camera>();
        camDeco.AddComponent<CamraDeco>();
        var creaDeco = Obj("CreaDeco");
        // 31 tiles, each a root kept inactive, handed to CreaBack.escenario. Each floor has bounds
        // 40 by 1 by 10 centred on the tile's origin.
        var tiles = new GameObject[31];
        for (int i = 0; i < tiles.Length; i++)
        {
            tiles[i] = Obj("Escena" + i);
            var floor = Obj("S2", tiles[i]);
            floor.AddComponent<MeshRenderer>().bounds = new Bounds(Vector3.zero, new Vector3(40, 1, 10));
            floor.AddComponent<QuitaVisible>();
            Obj("Roca", tiles[i]).AddComponent<DisableLejos>();
        }
        var back = creaDeco.AddComponent<CreaBack>();
        back.escenario = tiles;
        // Starts empty.
        back.obescenes = new List<GameObject>();
        back.backColor = new Color(0.05f, 0.05f, 0.15f);
        var fondo = camDeco.AddComponent<MueveFondo>();
        fondo.cuboDeco = creaDeco.transform;
        fondo.velocidad = 10;
        fondo.miCrea = back;

        // BasicRutas.subiendo finds a path through GameObject.Find by the name it is given, so
        // this object must be active, which the final loop ensures. Its length: (-10,0,25) to
        // (0,0,10) is √325 ≈ 18.03, and twice that is ≈ 36.06, so a 4-second run moves at about
        // 9.01 units a second.
        var ruta = Obj("Ruta1");
        ruta.AddComponent<iTweenPath>().nodes = new List<Vector3> { new Vector3(-10, 0, 25), new Vector3(0, 0, 10), new Vector3(10, 0, 25) };
        var salida = Obj("Salida").At(0, 5, 60);

        var market = Obj("Market");
        market.AddComponent<MarketContentController>();
        market.AddComponent<LangDemoJS>();
        // CajaMusical.Awake takes the AudioSource from its own object, so both sit on Musica;
        // TheBoss swaps the "Tema" clip for "Jefe" and plays it.
        var music = Obj("Musica");
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "Tema" };
        music.AddComponent<CajaMusical>().bossClip = new AudioClip { name = "Jefe" };
        var manager = Obj("GameManager");
        manager.AddComponent<GameManager>();

        // The interface.
        var canvas = Obj("Canvas");
        // Host.Show lists each active direct child of Canvas as a panel, so at start only
        // MenuPartidas, Rango and Moneda appear.
        var menuPartidas = Obj("MenuPartidas", canvas);
        var slots = new GameObject[3];
        var nivelText = new Text[3];
        var navetext = new Text[3];
        var tipoText = new Text[3];
        // Slot i+1 is named "Slot"+(i+1), and its labels are nivelText[i], navetext[i] and
        // tipoText[i]. These arrays go to InicioJuego with that shared index.
        for (int i = 0; i < 3; i++)
        {
            slots[i] = Obj("Slot" + (i + 1), menuPartidas);
            slots[i].AddComponent<Image>();
            nivelText[i] = Label("Nivel", slots[i]);
            navetext[i] = Label("Nave", slots[i]);
            tipoText[i] = Label("Tipo", slots[i]);
        }
        var loadCosas = Obj("LoadCosas", canvas, active: false);
        var aviso = Label("Aviso", loadCosas);
        var cargar = Obj("Cargar", loadCosas);
        cargar.AddComponent<Button>();
        var cancelar = Obj("Cancelar", loadCosas);
        cancelar.AddComponent<Button>();
        var pregunta = Obj("PreguntaBorra", canvas, active: false);
        var panelNaves = Obj("PanelNaves", canvas, active: false);
        // Disabled as a component as well as sitting inside an inactive panel.
        var swipe = panelNaves.AddComponent<SwipeCS3D>();
        swipe.enabled = false;
        var rango = Obj("Rango", canvas);
        var moneda = Obj("Moneda", canvas);
        var activaParty = Obj("ActivaParty", canvas, active: false);
        // A world-space root at (-8, 5, 20), not a Canvas child; the pickups take its transform as
        // finaltarget.
        var contador = Obj("Contador").At(-8, 5, 20);

        // Hidden until GestorCosas.MenuStart shows it; GestorCosas.Juega hides it again.
        var menu = Obj("MenuPrincipal", canvas, active: false);
        var jugar = Obj("Jugar", menu);
        jugar.AddComponent<Button>();
        var pulse = jugar.AddComponent<Scalador>();
        pulse.Zoom = new Vector3(1.2f, 1.2f, 1.2f);
        pulse.waittime = 0.5f;
        var ledPanel = Obj("Leds", menu);
        var leds = ledPanel.AddComponent<ControlLed>();
        leds.timesi = 0.2f;
        leds.leds = new[] { Obj("Led1", ledPanel).AddComponent<SpriteRenderer>(), Obj("Led2", ledPanel).AddComponent<SpriteRenderer>(), Obj("Led3", ledPanel).AddComponent<SpriteRenderer>() };
        var shop = Obj("Shop", menu);
        var power = shop.AddComponent<PowerUpsController>();
        power.nombrePower = Label("Nombre", shop);
        power.costePower = Label("Coste", shop);
        power.nivelSlide = Obj("Nivel", shop).AddComponent<Slider>();
        // Runs 0 to 10; Host.Show prints it as value/10.
        power.nivelSlide.maxValue = 10;
        power.nivelTx = Label("NivelTx", shop);
        power.iconWp = Obj("Icono", shop).AddComponent<Image>();
        // Seven null entries, as many as TipoDisparo has values.
        power.spriteWp = new Sprite[7];
        power.MenuCompraReal = Obj("CompraReal", shop, active: false);
        power.Mejora = Obj("Mejora", shop);
        power.Mejora.AddComponent<Button>();
        power.avisoTipo = Obj("Aviso", shop);
        Label("Texto", power.avisoTipo);

        // The ships, one of each class.
        var naves = new[] { Ship("NaveDefensiva", TypoNave.Defensiva), Ship("NaveCombinada", TypoNave.Combinada), Ship("NaveOfensiva", TypoNave.Ofensiva) };
        swipe.naves = naves;

        // Prefabs.
        var impacto = Effect("Impacto");
        var chispa = Effect("Chispa");
        chispa.AddComponent<Xplo1>();
        var reward = Pickup("Reward", "GemaReward", contador.transform, salida.transform);
        var superReward = Pickup("SuperReward", "GemaReward", contador.transform, salida.transform);
        superReward.AddComponent<Scalador>().Zoom = new Vector3(1.5f, 1.5f, 1.5f);
        var gema = Pickup("Gema", "Gema", contador.transform, salida.transform);
        var final = Obj("Final");
        final.AddComponent<GestorEndLevel>();
        var enemy = Obj("Enemy", tag: "Enemigo");
        enemy.AddComponent<BoxCollider>();
        enemy.AddComponent<BaseVida>().miZumba = zumba;
        enemy.AddComponent<BasicRutas>();
        var caza = Obj("Caza", tag: "Enemigo");
        caza.AddComponent<BoxCollider>();
        caza.AddComponent<BaseVida>();
        caza.AddComponent<BasicTransWait>();
        // The "Bosses" tag makes BaseVida take shot damage off InvocaLevel.lifeJefe instead of its
        // own mivida, and deactivate the boss at zero or below.
        var boss = Obj("Boss", tag: "Bosses");
        boss.AddComponent<BoxCollider>();
        boss.AddComponent<BaseVida>();
        boss.AddComponent<BasicTransWait>().speed = 5;
        Obj("Torreta", boss).AddComponent<SoloRotar>().y = 30;
        var meteor = Mover<DispMeteor>("Meteor", "Obstacle");
        meteor.miBody = meteor.GetComponent<Rigidbody>();
        // Resolved by name among the pool's prefabs, like PartisFin.
        meteor.impacto = "Impacto";
        meteor.gameObject.AddComponent<VidaAster>();
        // Shares the meteor's own Rigidbody.
        var tumble = meteor.gameObject.AddComponent<RandomRotator>();
        tumble.miBody = meteor.miBody;
        tumble.tumble = 2;
        var ataEne = Mover<AtaGo>("AtaEne", "AtaEne");
        ataEne.speed = 1;
        var disparo = Mover<DisGo>("DisparoEnemigo", "Misil");
        disparo.speed = 1;
        var balaDoble = Mover<DisDoble>("BalaDoble", "Disparo");
        balaDoble.speed = 1;
        balaDoble.mibodi = balaDoble.GetComponent<Rigidbody>();
        balaDoble.impacto = "Impacto";
        balaDoble.gameObject.AddComponent<BalaDamage>().QueDisparo = TipoDisparo.Doble;
        var estela = Obj("Estela");
        estela.AddComponent<DisablePlayerTime>();

        var pool = Obj("Pool");
        // PoolManager's by-name Spawn searches this array in order. The Pool's Awake, run when the
        // final loop activates it, sets the static instance that lookup depends on.
        pool.AddComponent<PoolManager>().prefabs = new[] { impacto, chispa, reward, superReward, gema, final, enemy, caza, boss,
            meteor.gameObject, ataEne.gameObject, disparo.gameObject, balaDoble.gameObject, estela };

        // The level: the script runner with its speakers, points and the player's shot.
        var level = Obj("Level");
        var invoca = level.AddComponent<InvocaLevel>();
        // P4 at (0,0,-10) and P1 at (0,0,10) are also the portal's start and end, 20 units apart.
        invoca.puntosMapa = new[] { Obj("P0", level).At(0, 0, 30).transform, Obj("P1", level).At(0, 0, 10).transform,
            Obj("P2", level).At(-5, 0, 30).transform, Obj("P3", level).At(5, 0, 30).transform, Obj("P4", level).At(0, 0, -10).transform };
        invoca.SpawnablePrefabs = new[] { enemy, caza, boss, meteor.gameObject };
        invoca.RutasFijas = new[] { ruta };
        invoca.miDeco = fondo;
        invoca.capitana = Talker("Xitara", level);
        invoca.piloto = Talker("Roy", level);
        invoca.Kirh = Talker("Kirh", level);
        invoca.Bia = Talker("Bia", level);
        invoca.bPausa = Obj("Pausa", level);
        invoca.bPausa.AddComponent<Button>();
        invoca.BotonNext = Obj("Next", level);
        invoca.BotonNext.AddComponent<Button>();
        invoca.circulo = Obj("Circulo", level, active: false);
        invoca.gestorAsteroi = Obj("Asteroides", level, active: false);
        invoca.elFinal = final;
        invoca.mireward = reward;
        invoca.superWard = superReward;
        invoca.bossEnd = Obj("BossEnd");
        invoca.PoMuerte = Obj("PoMuerte");
        invoca.JefeSL = Obj("JefeSL", level, active: false);
        invoca.BossLife = Obj("BossLife", invoca.JefeSL).AddComponent<Slider>();
        invoca.waves = new List<Wave>();
        // The player's basic shot; BaseVida ignores any collider without BalaDamage.
        var bala = Obj("Bala", level, "Disparo");
        bala.AddComponent<BoxCollider>();
        bala.AddComponent<BalaDamage>().QueDisparo = TipoDisparo.Basic;
        var portal = Obj("Portal", level).AddComponent<TransCubo>();
        portal.ini = invoca.puntosMapa[4];
        portal.end = invoca.puntosMapa[1];
        portal.speed = 2;
        // Dedo starts shown and Dedo2 hidden. The first GestorCosas.siguetuto call hides Dedo and
        // shows Dedo2; a second hides Dedo2 and shows nothing.
        var dedo = Obj("Dedo", level);
        dedo.AddComponent<DedoAnim>();
        var dedo2 = Obj("Dedo2", level, active: false);
        camNivel.level = level.transform;

        // The start screen, the game's manager and the ads, all on one object.
        var gestor = Obj("Gestor");
        var gc = gestor.AddComponent<GestorCosas>();
        gc.enabled = false;
        gc.menuPrincipal = menu;
        gc.panelNaves = panelNaves;
        gc.naves = naves;
        gc.miLevel = invoca;
        gc.pasosTuto = new[] { dedo, dedo2 };
        // Links the level back to GestorCosas, which already holds it as miLevel.
        invoca.migestor = gc;
        var master = gestor.AddComponent<MasterCore>();
        master.enabled = false;
        gestor.AddComponent<ManageAds>();
        var inicio = gestor.AddComponent<InicioJuego>();
        inicio.miMaster = master;
        inicio.miSwipe = swipe;
        inicio.menuPartidas = menuPartidas;
        inicio.ActivaParty = activaParty;
        inicio.preguntaBorra = pregunta;
        inicio.Slot1 = slots[0].GetComponent<Image>();
        inicio.Slot2 = slots[1].GetComponent<Image>();
        inicio.Slot3 = slots[2].GetComponent<Image>();
        inicio.Panel1 = slots[0];
        inicio.Panel2 = slots[1];
        inicio.Panel3 = slots[2];
        inicio.nivelText = nivelText;
        inicio.navetext = navetext;
        inicio.tipoNaveTx = tipoText;
        inicio.rangoimg = rango;
        inicio.monedaimg = moneda;
        inicio.LoadCosas = loadCosas;
        inicio.txAvisoCargo = aviso;
        inicio.CargarB = cargar;
        inicio.CancelB = cancelar;
        // Picker and start screen now hold each other: InicioJuego has miSwipe, and
        // SwipeCS3D.Elige calls miInicio.GrabaSlot.
        swipe.miInicio = inicio;

        // Gestor is activated last, after Pool and Canvas. Roots not listed (prefabs, ships,
        // tiles, Level, BossEnd, PoMuerte) stay inactive here.
        foreach (var g in new[] { superCam, camDeco, creaDeco, ruta, salida, contador, market, music, manager, pool, canvas, gestor })
            g.SetActive(true);
    }
}
