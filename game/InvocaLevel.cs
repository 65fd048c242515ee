/*
 * Runs a level from a line-based script loaded from a Resources text asset named "Level" plus the
 * level number. CargaNivel parses the lines into mScript, and ExecuteNextInstruction runs one
 * instruction at index mScriptIp. Each command handler either calls ExecuteNextInstruction itself
 * or leaves that to a later event: a timer coroutine, the end of a wave, a boss's death, or a call
 * to the public Siguiente. The script therefore moves forward as a chain of these calls.
 * GestorCosas events pause it, resume it, or clear all script state. Waves and Enemy objects spawn
 * pooled prefabs along named iTween paths, and a wave reports back to this component once its
 * enemy list is empty.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class InvocaLevel : MonoBehaviour {
	public int soyLv;
	/// <summary>
	/// Spawn and target points, indexed by the numbers in "spawn" and "meteor" arguments.
	/// </summary>
	public Transform[] puntosMapa;    
	/// <summary>
	/// pausado makes ExecuteNextInstruction return early and holds LevelTime and WaveRoutine.
	/// fuepausado records that a pause happened, so Seguimos knows the chain must be restarted.
	/// </summary>
	private bool finJuego=false; 
	private bool pausado=false;
	private bool fuepausado=false;
	/// <summary>
	/// Dialogo waits while this static counter is above zero before it shows a line.
	/// </summary>
	public static int Invocuantos=0;
	
	/// <summary>
	/// Holds the level's trimmed lines, without blank and "#" lines. mScriptIp is the index of the
	/// next line to run.
	/// </summary>
	List<string> mScript = new List<string>();
    int mScriptIp = 0;
    /// <summary>
    /// Indices of lines that start with ":", paired by position with the integer that follows the
    /// colon.
    /// </summary>
    List<int> mScriptEntryPoints = new List<int>();
    List<int> mScriptEntryPointProbWeight = new List<int>();
    /// <summary>
    /// Keyed by GameObject name and filled from SpawnablePrefabs and RutasFijas, so script
    /// arguments refer to prefabs and routes by name.
    /// </summary>
    Dictionary<string, GameObject> mPrefabDict = new Dictionary<string, GameObject>();
    Dictionary<string, GameObject> mRutasDict = new Dictionary<string, GameObject>();
    public GameObject[] SpawnablePrefabs;
    public GameObject[] RutasFijas;
    public MueveFondo miDeco;
    Vector3 alini;
    public float tiempoOrdas = 0.3f;
    bool construyendo = false;
    bool countdownRunning = true;
    public GameObject capitana;
    public GameObject piloto;
    public GameObject Kirh;
    public GameObject Bia;
    Text capiSay;
    Text pilotoSay;
    Text kirhsay;
    Text biasay;
    public GestorCosas migestor;
    public GameObject bPausa,BotonNext;
	public GameObject circulo;
	public GameObject gestorAsteroi;
	public GameObject elFinal;
	private int estalist;
	
	[SerializeField]
	public GameObject mireward;
	public GameObject superWard;

	public GameObject bossEnd;
	/// <summary>
	/// Set in Awake. Wave uses it to start its spawn coroutine and to report completion, so the
	/// most recent Awake decides which component runs every wave.
	/// </summary>
	public static InvocaLevel instance;
	public AgitaCam miZumba;

	/// <summary>
	/// Needs a scene object named "SuperCam" that has an AgitaCam, and a Text child under each of
	/// the four character objects.
	/// </summary>
	void Awake(){
		miZumba = GameObject.Find("SuperCam").GetComponent<AgitaCam>();
		instance=this;
		capiSay = capitana.GetComponentInChildren<Text>();
		pilotoSay = piloto.GetComponentInChildren<Text>();
		biasay = Bia.GetComponentInChildren<Text>();
		kirhsay = Kirh.GetComponentInChildren<Text>();
	}
	/// <summary>
	/// Subscribes to the events, then clears any leftover script state. OnDisable unsubscribes, so
	/// enabling the component again does not subscribe twice.
	/// </summary>
	void OnEnable(){
		GestorCosas.Moris +=Limpiando;
		GestorCosas.EnPausa +=enPausa;
		GestorCosas.Jugando +=Seguimos;
		QuitaSprites();
		Limpiando();
		finJuego=false;
	}
	void QuitaSprites(){
		capitana.SetActive(false);
		piloto.SetActive(false);
		Bia.SetActive(false);
		Kirh.SetActive(false);
		BotonNext.SetActive(false);
	}
	/// <summary>
	/// Recycles every pooled object and empties all script state, so a later CargaNivel starts from
	/// instruction zero.
	/// </summary>
	void Limpiando(){
		PoolManager.RecicleAll();
		mScript.Clear();
        mScriptIp = 0;
        mScriptEntryPoints.Clear();
        mScriptEntryPointProbWeight.Clear();
        mPrefabDict.Clear();
        mRutasDict.Clear();
        // Limpiando also runs from OnEnable and from the Moris event, so the boss bar may not
        // exist yet when it runs.
        if (JefeSL != null){
			JefeSL.SetActive(false);
		}
	}
	void enPausa(){
		pausado = true;
		fuepausado = true;
	}
	void OnDisable()
    {
        GestorCosas.EnPausa -= enPausa;
        GestorCosas.Moris -= Limpiando;
        GestorCosas.Jugando -= Seguimos;    
        
        Limpiando();
    }
    void Seguimos(){
		// Stopping all coroutines cancels pending timers and wave routines, then a single
		// ExecuteNextInstruction restarts the chain; an unpaused resume does not advance. A boss
		// fight's life polling is started again.
		StopAllCoroutines();
		if (JefeSL.activeSelf){
			StartCoroutine(VidaJefe());
		}
		pausado = false;
        if (fuepausado){
	       	ExecuteNextInstruction();
		}
        fuepausado = false;
    }
	/// <summary>
	/// The parameter shadows the soyLv field, which stays unchanged.
	/// </summary>
	public void Cargainfo(int soyLv){
		CargaNivel(soyLv);
	}
	void JefeMuerto(){                    
        PoolManager.Spawn(superWard, transform.position);
    }
	void EndLevel(){  
		Instantiate(elFinal);
	}
	public GameObject PoMuerte;
	
	/// <summary>
	/// Copies the static lifeJefe into the slider every frame. Once lifeJefe is zero or below, it
	/// spawns the boss reward, hides the bar and advances the script.
	/// </summary>
	IEnumerator VidaJefe(){
		JefeSL.SetActive(true);
		while (lifeJefe>0){
			BossLife.value=lifeJefe;
			yield return null;
		}
		JefeMuerto();   
        JefeSL.SetActive(false);
        Siguiente();
        print("Dime qu eno");
	}
	/// <summary>
	/// Appends to mScript and the entry-point lists without clearing them, so it depends on an
	/// earlier Limpiando to start from instruction zero. Example: the lines "# intro", "" and "time
	/// 3" leave mScript as ["time 3"].
	/// </summary>
	void CargaNivel(int milevel){
		JefeSL.SetActive(false);
		pausado = false;
		TextAsset mLevelData = (TextAsset)Resources.Load("Level"+milevel);
        if (mLevelData == null)
        {
            Debug.LogError("No tenemos datos para nivel " + milevel);
            return;
        }
        // Removing carriage returns makes CRLF and LF files split into the same lines on '\n'.
        string[] scriptLines = mLevelData.text.Replace("\r",string.Empty).Split('\n');
        int lineCount = 0;
        foreach (string inst in scriptLines)
        {
            lineCount += 1;
            if (inst.Trim().Length > 0 && !inst.Trim().StartsWith("#")) {
                mScript.Add(inst.Trim());
                // The colon test runs on the untrimmed line, so only a colon in the first column
                // marks an entry point. For ":5" it stores that line's index and a weight of 5.
                // Convert.ToInt32 throws if the text after the colon is not an integer.
                if (inst.StartsWith(":")) {
                    mScriptEntryPoints.Add(mScript.Count - 1);
                    mScriptEntryPointProbWeight.Add(Convert.ToInt32(inst.Substring(1)));
                }
            }
        }
        
        // Indexer assignment, so when two objects share a name the later one wins and nothing is
        // thrown.
        foreach (var g in SpawnablePrefabs) {
            mPrefabDict[g.name]= g;
        }
        foreach (var o in RutasFijas) {
            mRutasDict[o.name]= o;
        }
        
        ExecuteNextInstruction();

	}
	string enemyName;
	public GameObject tipoEnemi;
	Vector3 salida;
	public static Vector3 milastPos;
	int suvida;
	float miespera;
	string miruta;
	float mitime;
	int cuantosEnemy;
	int cuantos;
	public List<Wave> waves;
	/// <summary>
	/// Every step hides the dialogue sprites first. The method returns without advancing while
	/// paused or past the last line. The line is split at its first space: "spawn Nave 0 3 5 2"
	/// gives cmd "spawn" and arg "Nave 0 3 5 2". Handlers that call ExecuteNextInstruction again
	/// chain synchronously. "dice", "activa", "asteroides", "end" and "endtuto" stop the chain
	/// until something outside calls Siguiente.
	/// </summary>
	void ExecuteNextInstruction()
    {        
        QuitaSprites();
        if (pausado){
			return; 
		}
        if (mScriptIp > mScript.Count - 1) {
            return;
        }
        // The index moves forward before dispatch, so a nested call from a handler reads the
        // following line and not this one.
        string c = mScript[mScriptIp++];
        string[] items=c.Split(new[] { ' ' },2);
        string cmd=items.Length > 0 ? items[0].Trim() : string.Empty;
        string arg= items.Length > 1 ? items[1].Trim() : string.Empty;
        // "time" and "wait" behave the same: they advance after the given whole number of seconds.
        if (cmd.Equals("time")) {                        
           StartCoroutine(LevelTime(Convert.ToInt32(arg)));             
        }else if (cmd.Equals("dice")) {                        
           StartCoroutine(Dialogo(arg));             
        }else if (cmd.Equals("wait")) {
			StartCoroutine(LevelTime(Convert.ToInt32(arg)));	
		}else if (cmd.Equals("activamisil")) {
			activamisil();
		}else if (cmd.Equals("activa")) {
			activador(arg);
		}else if (cmd.Equals("asteroides")) {
			iniAsteroid();
		}else if (cmd.Equals("end")) {			
			pausado = false;
			bPausa.SetActive(false);
			PoolManager.Spawn(elFinal, new Vector3(0, 5, 140), Quaternion.identity);
			capitana.SetActive(false);
			BotonNext.SetActive(false);
			Bia.SetActive(false);
			Kirh.SetActive(false);
		}else if (cmd.Equals("meteor")) {	
			mismeteor(arg);
		}else if (cmd.Equals("endtuto")) {
        	finJuego=true;
        	PlayerPrefs.SetInt("PrimeraPartida",1);
			PlayerPrefs.SetInt("LvOK",1);
			migestor.aMain();
			QuitaSprites();
		}else if (cmd.Equals("spawn")) {
			BotonNext.SetActive(false);
			spamer(arg);
		}else if (cmd.Equals("ruta")) {
			BotonNext.SetActive(false);
			ElRutero(arg);
		}else if (cmd.Equals("mapaa")) {			
			miDeco.CambiMapa(Convert.ToInt16(arg));
			ExecuteNextInstruction();
		}else if (cmd.Equals("dalerate")) {			
			subeRate();
		}else if (cmd.Equals("boss")) {	
			SaleBoss(arg);			
		}else if (cmd.Equals("monedas")) {		
			
			
		}else{
			Debug.LogError("Invalid instruction: " + cmd);
            return;
		}
        
	}
	/// <summary>
	/// Static, so other code can read and lower it. VidaJefe watches it to detect the boss's death.
	/// </summary>
	public static int lifeJefe;
	public GameObject JefeSL;
	public Slider BossLife;
	int paso;
	/// <summary>
	/// Example: "boss 500" sets the slider maximum, the slider value and lifeJefe to 500.
	/// Convert.ToInt16 throws OverflowException above 32767. The script keeps running during the
	/// fight, and the boss's death advances it once more through VidaJefe.
	/// </summary>
	void SaleBoss(string vida){
		int vidaJefe= Convert.ToInt16(vida);
		BossLife.maxValue=vidaJefe;
		BossLife.value=vidaJefe;
		lifeJefe=vidaJefe;
		JefeSL.SetActive(true);
		CajaMusical.Instance.TheBoss();
		ExecuteNextInstruction();
		StartCoroutine(VidaJefe());
	}
	void subeRate(){
		migestor.SubeRate();
		ExecuteNextInstruction();
	}
	void activamisil(){
		migestor.activaMisil();
		ExecuteNextInstruction();
	}
	void iniAsteroid(){
		circulo.SetActive(false);
		BotonNext.SetActive(false);
		QuitaSprites();
		gestorAsteroi.SetActive(true);
	}
	/// <summary>
	/// Locks the four character buttons and shows the circle. It does not advance; quitaCirculo
	/// continues the script.
	/// </summary>
	void activador(string cual){
		capitana.GetComponent<Button>().enabled=false;
		piloto.GetComponent<Button>().enabled=false;
		Bia.GetComponent<Button>().enabled=false;
		Kirh.GetComponent<Button>().enabled=false;
		circulo.SetActive(true);			
		BotonNext.SetActive(false);
	}
	/// <summary>
	/// Hides the circle and continues the tutorial four seconds later through activaDisparo.
	/// </summary>
	public void quitaCirculo(){
		circulo.SetActive(false);			
		BotonNext.SetActive(false);
		StartCoroutine(activaDisparo());		
	}
	IEnumerator activaDisparo(){
		yield return new WaitForSeconds(4);
		migestor.siguetuto();
		// Siguiente runs QuitaSprites, so the captain and the Next button are shown only after it
		// returns; otherwise they would stay hidden.
		Siguiente();
		capitana.SetActive(true);
		BotonNext.SetActive(true);
		capitana.GetComponent<Button>().enabled=true;
		piloto.GetComponent<Button>().enabled=true;
	}
	/// <summary>
	/// Example: "xitara intro_01" shows the captain with the "Sheet2" entry for the key "intro_01".
	/// The argument needs at least one space, or split[1] throws. An unknown speaker shows no
	/// portrait, but the Next button still appears.
	/// </summary>
	IEnumerator Dialogo (string activo){
		while (Invocuantos>0){
			yield return null;
		}
		string[] split = activo.Split(new char[] { ' ' }, 2);
        string cartel = split[0];
     	string frase = split[1];
		
		switch(cartel){
			case "xitara":
				QuitaSprites();
				capitana.SetActive(true);
				capiSay.text = Language.Get(frase,"Sheet2");
			break;
			case "roy":
				QuitaSprites();
				piloto.SetActive(true);
				pilotoSay.text = Language.Get(frase,"Sheet2");
			break;
			case "bia":
				QuitaSprites();
				Bia.SetActive(true);
				biasay.text = Language.Get(frase,"Sheet2");
			break;
			case "kirh":
				QuitaSprites();
				Kirh.SetActive(true);
				kirhsay.text = Language.Get(frase,"Sheet2");
			break;
		}
 		// The script stays on this line until Siguiente is called.
 		BotonNext.SetActive(true);
	}
	public void Siguiente(){
 		ExecuteNextInstruction();
	}
	/// <summary>
	/// Waits out a pause first, then the given seconds. If a pause arrives during the wait,
	/// Seguimos stops this coroutine and advances directly.
	/// </summary>
	IEnumerator LevelTime(float tiempo){        
        while(pausado){
     		yield return null;
		}
        yield return new WaitForSeconds(tiempo);        
        Siguiente();
    }
	
	/// <summary>
	/// Example: "spawn Nave 0 3 5 2" spawns the "Nave" prefab at point 0 with 5 life and calls
	/// Lanzar toward point 3 with a wait of 2. An unknown prefab logs an error and returns without
	/// advancing.
	/// </summary>
	void spamer(string secuencia){	        
        string[] items = secuencia.Split(new[] { ' ' },5);
        enemyName= items[0];
        if (!mPrefabDict.ContainsKey(enemyName)) {
            Debug.LogError("Prefab not found in level prefab dict: " + enemyName);
            return;
        }
        int pinicio = Convert.ToInt16(items[1]);
        int pefinal = Convert.ToInt16(items[2]);
        suvida = Convert.ToInt16(items[3]);        
        // Parsed as an integer, so the wait must be a whole number even though the field is a
        // float.
        miespera =  Convert.ToInt32(items[4]);
        
        tipoEnemi= mPrefabDict[enemyName];
        GameObject MiInvo = PoolManager.Spawn(tipoEnemi,puntosMapa[pinicio].position).gameObject;        
        MiInvo.GetComponent<BasicTransWait>().Lanzar(puntosMapa[pefinal],puntosMapa[pinicio],miespera);
        MiInvo.GetComponent<BaseVida>().mivida= suvida;
        MiInvo.GetComponent<BaseVida>().miZumba= miZumba;
        Siguiente();
    }
    
    /// <summary>
    /// Example: "meteor Roca 3 1 90 4" gives 3 life, point 1, a 90-degree yaw and speed 4. Life
    /// comes before the point here, unlike "spawn".
    /// </summary>
    void mismeteor(string secuencia){	        
        string[] items = secuencia.Split(new[] { ' ' },5);
        enemyName= items[0];
        if (!mPrefabDict.ContainsKey(enemyName)) {
            Debug.LogError("Prefab not found in level prefab dict: " + enemyName);
            return;
        }
        suvida = Convert.ToInt16(items[1]);        
        int pinicio = Convert.ToInt16(items[2]);
        int orota = Convert.ToInt16(items[3]);
        int speeds= Convert.ToInt16(items[4]);
        tipoEnemi= mPrefabDict[enemyName];
        GameObject MiInvo = PoolManager.Spawn(tipoEnemi,puntosMapa[pinicio].position, Quaternion.Euler(0,orota,0)).gameObject;
        MiInvo.GetComponent<DispMeteor>().speed = speeds;        
        MiInvo.GetComponent<DispMeteor>().Avanza();
        MiInvo.GetComponent<VidaAster>().mivida= suvida;       
        Siguiente();
    }
    /// <summary>
    /// Example: "ruta Caza R1 2 6 5" gives route R1, 2 life, time 6 and a count of 5. A count above
    /// 2 builds a Wave that advances the script when its spawning ends. A count of 1 or 2 spawns a
    /// single enemy and advances at once. Unknown names throw KeyNotFoundException, and every enemy
    /// starts at the path's first node.
    /// </summary>
    void ElRutero(string secuencia){	        
        string[] items = secuencia.Split(new[] { ' ' },5);
        enemyName= items[0];
        miruta = items[1];
        suvida = Convert.ToInt16(items[2]);
        mitime = Convert.ToInt32(items[3]);
        cuantos = Convert.ToInt16(items[4]);        
        iTweenPath mipath = mRutasDict[miruta].GetComponent<iTweenPath>();
        salida= mipath.nodes[0];
        tipoEnemi= mPrefabDict[enemyName];
        if (cuantos>2){
			waves.Add(CreateWave(cuantos,tipoEnemi,suvida));
		}else{
			CreateEnemy(tipoEnemi,suvida);
			ExecuteNextInstruction();
		}        
    }

    public Wave CreateWave (int enemyCount, GameObject enemigoInvo, int Vida) {
        return new Wave(enemyCount, enemigoInvo,Vida);
    }

    public IEnumerator WaveRoutine (Wave w) {
        for (int i = 0; i < w.enemyCount; i++) {
            // Each spawn reads the shared fields tipoEnemi, salida, miruta and mitime as they are
            // at that moment, not values stored in the Wave.
            w.enemies.Add(CreateEnemy(w, tipoEnemi) );
            yield return new WaitForSeconds(w.enemieSpawnRate);
            // The pause check runs after each wait. This routine runs on this component, so
            // Seguimos' StopAllCoroutines ends it as well.
            while(pausado){
            	yield return null;
            }
        }
        ExecuteNextInstruction();
    }

    /// <summary>
    /// Links the enemy to the wave, so its death can be reported to OnRemoveEnemy.
    /// </summary>
    public Enemy CreateEnemy(Wave w, GameObject g) {
        return new Enemy(w, g,salida,miruta,mitime);
    }
    /// <summary>
    /// Stores the given life, but the enemy belongs to no wave.
    /// </summary>
    public Enemy CreateEnemy(GameObject g,int vida) {
        return new Enemy(vida, g,salida,miruta,mitime);
    }
    //NOTE: MUST BE CALLED IN THE END OF THE WAVE 
    public void OnCompletedWave (Wave w) {
        // milastPos is static, so the reward appears wherever it was last set.
        PoolManager.Spawn(mireward,milastPos);
//delete yhe wave with all the content		
       waves.Remove(w);		
    }
}
//simple class to reate a wave
[System.Serializable]
public class Wave {	
    public List<Enemy> enemies;
    public int enemyCount;
    public GameObject Invocado;
    public int suvida;
    /// <summary>
    /// Seconds between spawns in WaveRoutine. Five enemies take about 1.25 s.
    /// </summary>
    public float enemieSpawnRate = 0.25f;
    public Transform lastPosx;
    public Wave(int enemyCount, GameObject enemigoInvo, int laVida) {
        enemies = new List<Enemy>();
        this.enemyCount = enemyCount;
        Invocado = enemigoInvo;
        suvida=laVida;
        // Constructing a Wave starts its spawning at once, by coroutine name, so
        // InvocaLevel.instance must already be set and active.
        InvocaLevel.instance.StartCoroutine("WaveRoutine", this);
    }
    public void OnRemoveEnemy(Enemy e) {
        enemies.Remove(e);
        // The wave counts as complete as soon as its current list is empty.
        if (enemies.Count == 0) {
            InvocaLevel.instance.OnCompletedWave(this);           
        }
    }
}
//called to instantiate a prefab
[System.Serializable]
public class Enemy { 

    public Wave myWave; //ref var to the list container 
    public GameObject Invocado;
    public Vector3 salida;
    public string miruta;
    public float mitime;
    public Vector3 suDead;
    public int mivida;
    public Vector3 QuePos;
    
    /// <summary>
    /// Spawning happens in the constructor. The new object starts its route and gets this Enemy
    /// through BaseVida.Init.
    /// </summary>
    public Enemy( Wave w,GameObject g,Vector3 v,string r,float ti) {
        salida=v;
        myWave = w;
        Invocado = g;
        miruta=r;
        mitime=ti;
        GameObject newEnemy = PoolManager.Spawn(Invocado,salida).gameObject;
        newEnemy.GetComponent<BasicRutas>().subiendo(miruta,mitime);
        BaseVida laVida = newEnemy.GetComponent<BaseVida>();
        laVida.Init( this);        
    }   
    public Enemy( int vida,GameObject g,Vector3 v,string r,float ti) {
        salida=v;
        mivida=vida;        
        Invocado = g;
        miruta=r;
        mitime=ti;
        GameObject newEnemy = PoolManager.Spawn(Invocado,salida).gameObject;
        newEnemy.GetComponent<BasicRutas>().subiendo(miruta,mitime);
        BaseVida laVida = newEnemy.GetComponent<BaseVida>();
        laVida.Init( this);        
    }  
    //This is how you call the wave container to manage it self 
    public void OnDead() {
        myWave.OnRemoveEnemy(this);
        
    }
}
