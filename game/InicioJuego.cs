/*
 * Runs the save-slot menu shown at startup. It asks cloud storage for saved data, tracks which of
 * three slots hold a game, and hands control to GestorCosas and MasterCore once a slot is created
 * or loaded. Awake requests the cloud load and branches on the PrimeraPartida pref. OnEnable
 * subscribes to the load-complete event and starts the repeating Comprobador check, and both of
 * these refresh the slot buttons through RellenaDatos. Each slot's state is kept in PlayerPrefs
 * and in CloudVariables, and the slotusado fields cache which slots are taken.
 */
using UnityEngine;
using System.Collections;
using CloudOnce;
using UnityEngine.UI;
using CloudOnce.Internal.Utils;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using UnityEngine.Events;
using GooglePlayGames;

public class InicioJuego : MonoBehaviour
{
    /// <summary>
    /// Fetched with GetComponent in Awake, so a GestorCosas must sit on the same GameObject.
    /// </summary>
    private GestorCosas miGestor;
    public MasterCore miMaster;
    public SwipeCS3D miSwipe;
    /// <summary>
    /// 0 means first run and sends Awake into the tutorial path. Any positive stored value is
    /// normalised to 2. Update and Comprobador do nothing while it is 0.
    /// </summary>
    private int firstPlay;
  
    public GameObject menuPartidas;
    public GameObject ActivaParty;
    public GameObject preguntaBorra;
    /// <summary>
    /// Slot number remembered by DeleteParty until the player confirms with SiBorra.
    /// </summary>
    private int cualBorra;

    public Image Slot1;
    public Image Slot2;
    public Image Slot3;
    /// <summary>
    /// Indexed 0 to 2 for slots 1 to 3, so RellenaDatos needs at least three entries here and in
    /// navetext.
    /// </summary>
    public Text[] nivelText;
    public Text[] tipoNaveTx;
    public Text[] navetext;
    public GameObject Panel1;
    public GameObject Panel2;
    public GameObject Panel3;
 

    private int howParty;
    public bool reset;
    public GameObject rangoimg;
    public GameObject monedaimg;

    public GameObject LoadCosas;
    /// <summary>
    /// Overwritten in GrabaSlot from the "dinero" pref, so an inspector value does not survive a
    /// new game.
    /// </summary>
    public int dineroInicial;
   

    private int cloudSioNo;
    /// <summary>
    /// 1 when the slot holds a game and 0 when it is free. Each is read from prefs in Awake and
    /// raised to 1 by RellenaDatos. GraboSlot uses these to choose between creating and loading.
    /// </summary>
    private int slotusado1;
    private int slotusado2;
    private int slotusado3;

    public Text txAvisoCargo;
    public GameObject CargarB;
    public GameObject CancelB;
    string navename1;
    string navename2;
    string navename3;
    /// <summary>
    /// True when no connection was detected. It is recomputed on enable and on every Comprobador
    /// tick.
    /// </summary>
    private bool Noconectado;
    /// <summary>
    /// Becomes true once a slot is picked, which stops Comprobador from showing the slot menu
    /// again.
    /// </summary>
    private bool creandoParty;

    /// <summary>
    /// The first Comprobador call comes after 1 second and then every 2 seconds, until OnDisable
    /// cancels it.
    /// </summary>
    public void OnEnable()
    {
        CloudOnce.Cloud.OnCloudLoadComplete += OnCloudLoadComplete;
        InvokeRepeating("Comprobador", 1f, 2f);
        creandoParty=false;
       
        try
        {
            // CloudOnce's connection check can throw NotSupportedException, and in that case
            // Unity's reachability flag is used instead.
            Noconectado = !(CloudOnce.Internal.Utils.InternetConnectionUtils.GetConnectionStatus() == CloudOnce.Internal.InternetConnectionStatus.Connected);
        }
        catch (System.NotSupportedException)
        {
            Noconectado = (Application.internetReachability == NetworkReachability.NotReachable);
        }

        // When offline, the loading panel shows its two buttons so the player can retry through
        // CargoAntiguo or quit through NoCargo.
        if (Noconectado)
        {
        	txAvisoCargo.text="Internet Connection required...";
        	LoadCosas.SetActive(true);
			CargarB.SetActive(true);
			CancelB.SetActive(true);


            GooglePlayGames.OurUtils.Logger.d("Failure seems to be due to lack of Internet. Will try to connect again next time.");
        }
        else
        {
        	 txAvisoCargo.text="Internet Connection required...";
        	 LoadCosas.SetActive(false);
            
            GooglePlayGames.OurUtils.Logger.d("Must assume the failure is due to player opting out of the sign-in process, setting guest user as default");
        }

    }
    /// <summary>
    /// Disabling stops the repeating check and removes the event handler, so a late cloud load
    /// cannot refresh a menu that is no longer active.
    /// </summary>
    public void OnDisable()
    {
        CancelInvoke();
        CloudOnce.Cloud.OnCloudLoadComplete -= OnCloudLoadComplete;
    }
    /// <summary>
    /// A failed load leaves the slot labels as they were.
    /// </summary>
    public void OnCloudLoadComplete(bool result)
    {
        if(result)
        {
            RellenaDatos();
        }
    }
    /// <summary>
    /// The reset flag wipes every pref before anything below reads them. The cloud load is only
    /// requested here, and its result arrives later in OnCloudLoadComplete.
    /// </summary>
    void Awake()
    {
    	  if(reset)
		  		PlayerPrefs.DeleteAll();
		
    	    
    	   
    	    PlayerPrefs.SetInt("Cloud",1);
		    
            
             Cloud.Storage.Load();
		    miGestor=GetComponent<GestorCosas>();
			firstPlay=PlayerPrefs.GetInt ("PrimeraPartida");
			
			slotusado1=PlayerPrefs.GetInt("slotusado1");
			slotusado2=PlayerPrefs.GetInt("slotusado2");
			slotusado3=PlayerPrefs.GetInt("slotusado3");
			
			// On the first run the tutorial starts and the slot menu, rank, coin and loading
			// panels stay hidden. A negative stored value matches neither branch.
			if(firstPlay==0)
			{
			   PlayerPrefs.SetInt("EscenaActual",0);
			   miGestor.EmpiezaTuti();
			   miGestor.enabled=true;

			   menuPartidas.SetActive(false);
			   rangoimg.SetActive(false);
               monedaimg.SetActive(false);
               LoadCosas.SetActive(false);
               
			}
			
			if(firstPlay>0)
			{
			
			firstPlay=2;
			PlayerPrefs.SetInt("PrimeraPartida",2);
	
			menuPartidas.SetActive(true);
			
			}
			
		
		
    }
	 
    
    /// <summary>
    /// Enables swiping and calls ComprasPJ so a ship can be picked. The slot's data is written
    /// afterwards, when GrabaSlot receives the choice.
    /// </summary>
    private void creaNueva()
    {
       
    	miGestor.enabled=false;
    	miSwipe.enabled=true;
        miGestor.ComprasPJ();
        menuPartidas.SetActive(false);
    }
     
    
    /// <summary>
    /// Ship names come from CloudVariables. Levels come from prefs, with the cloud value only as
    /// the default. For example, if "nivel2" is absent and CloudVariables.nivel2 is 4, the second
    /// label shows "4".
    /// </summary>
    void RellenaDatos()//Rellena los datos metidos en el aspecto de los botones de party
    {
        navename1=CloudOnce.CloudVariables.navename1;
        navename2=CloudOnce.CloudVariables.navename2;
        navename3=CloudOnce.CloudVariables.navename3;
       
        nivelText[0].text=PlayerPrefs.GetInt("nivel",CloudVariables.nivel).ToString();
        nivelText[1].text=PlayerPrefs.GetInt("nivel2",CloudVariables.nivel2).ToString();
        nivelText[2].text=PlayerPrefs.GetInt("nivel3",CloudVariables.nivel3).ToString();

        navetext[0].text=navename1;
        navetext[1].text=navename2;
        navetext[2].text=navename3;

        PlayerPrefs.SetString("navename1",CloudOnce.CloudVariables.navename1);
		PlayerPrefs.SetString("navename2",CloudOnce.CloudVariables.navename2);
		PlayerPrefs.SetString("navename3",CloudOnce.CloudVariables.navename3);

		// Any name other than "Empty" marks the slot as used. This method never clears the flag;
		// only Delete sets it back to 0.
		if(PlayerPrefs.GetString("navename1")!="Empty")
        {
			PlayerPrefs.SetInt("slotusado1",1);
			slotusado1=1;
			}
		if(PlayerPrefs.GetString("navename2")!="Empty")
		{
			PlayerPrefs.SetInt("slotusado2",1);
			slotusado2=1;
		}
		if(PlayerPrefs.GetString("navename3")!="Empty")
		{
			slotusado3=1;
			PlayerPrefs.SetInt("slotusado3",1);
		}
    }
 	
 	/// <summary>
 	/// Retry button for the offline panel. It reinitialises Cloud, swaps the buttons for a loading
 	/// message and requests the load again.
 	/// </summary>
 	public void CargoAntiguo()
 	{
 		Cloud.Initialize(true, true, true);
		CargarB.SetActive(false);
   		CancelB.SetActive(false);
   		txAvisoCargo.text="Loading, please wait...";

		Cloud.Storage.Load();
		
		PlayerPrefs.SetInt("Cloud",1);
		
 	}
 	public void NoCargo()
 	{
 		Application.Quit();
 	}
 	
    /// <summary>
    /// SaveLoad.SlotUsado is set first because GrabaSlot and CargaOtra both read it to know which
    /// slot they work on. Only slot 1 triggers achievement 2. A value outside 1 to 3 only sets
    /// creandoParty.
    /// </summary>
    public void GraboSlot(int slotCogido)
    {
        creandoParty=true;
        Debug.Log("creando "+creandoParty);
    	if(slotCogido==1)
    	{
    		SaveLoad.SlotUsado=1;
    		
    		if(slotusado1==0)
    		{
    		
    		creaNueva();
                GameManager.Instance.CheckLogro(2);//logro que crear partida
                PlayerPrefs.SetInt("slotusado1",1);
    		}
    		else
    		CargaOtra(1);
    	}
    	
    	if(slotCogido==2)
    	{
    		SaveLoad.SlotUsado=2;
    		
    		if(slotusado2==0)
    		{
    		
    		creaNueva();
    		PlayerPrefs.SetInt("slotusado2",1);
    		}
    		else
    		CargaOtra(2);
    	}
    	
    	if(slotCogido==3)
    	{
    		SaveLoad.SlotUsado=3;
    		
    		if(slotusado3==0)
    		{
    		
    		creaNueva();
    		PlayerPrefs.SetInt("slotusado3",1);
    		}
    		else
    		CargaOtra(3);
    	}
	}
	
	/// <summary>
	/// Only shows the confirmation panel. Nothing is deleted until SiBorra runs.
	/// </summary>
	public void DeleteParty(int cual)
	{
		preguntaBorra.SetActive(true);
        cualBorra=cual;
    }
    
    public void NoBorra()
    {
        preguntaBorra.SetActive(false);
    }
    
    /// <summary>
    /// Hides both panels, clears the slot stored by DeleteParty, then returns to main after a
    /// delay.
    /// </summary>
    public void SiBorra()
    {
        preguntaBorra.SetActive(false);
        menuPartidas.SetActive(false);
        Delete(cualBorra);
        StartCoroutine(Reinicia());
	
    }
    
    IEnumerator Reinicia()
    {  
        // WaitForSeconds uses scaled time, so this never resumes while Time.timeScale is 0.
        yield return new WaitForSeconds(1.2f);
       
      
        miGestor.aMain();
               
    }
    
    
	/// <summary>
	/// Starts a fresh Game with money from the "dinero" pref and level 1. The chosen ship index and
	/// name go into the current slot's CloudVariables and prefs. They are set before
	/// Cloud.Storage.Save so the save includes them. If SlotUsado is not 1 to 3, no slot fields are
	/// written.
	/// </summary>
	public void GrabaSlot(int queObj,string name)
	{
	
		
		menuPartidas.SetActive(false);
		Game.current = new Game();
		dineroInicial=PlayerPrefs.GetInt("dinero");
		Game.current.dinero.level = dineroInicial;
		Game.current.nivel.level=1;
		
		if(SaveLoad.SlotUsado==1)
		{
		    	Game.current.nave.level = queObj;
		    	CloudVariables.nave=queObj;
		PlayerPrefs.SetString("navename1",name);
		CloudOnce.CloudVariables.navename1=name;
		PlayerPrefs.SetInt("nave", CloudVariables.nave);
		}
		if(SaveLoad.SlotUsado==2)
		{
		    	Game.current.nave.level = queObj;
		    	CloudVariables.nave2=queObj;
		PlayerPrefs.SetString("navename2",name);
		CloudOnce.CloudVariables.navename2=name;
		PlayerPrefs.SetInt("nave2", CloudVariables.nave2);
		}
		if(SaveLoad.SlotUsado==3)
		{
		    	Game.current.nave.level = queObj;
		    	CloudVariables.nave3=queObj;
		PlayerPrefs.SetString("navename3",name);
		CloudOnce.CloudVariables.navename3=name;
		PlayerPrefs.SetInt("nave3", CloudVariables.nave3);
		}
		
		// The Loading state is set before SaveLoad.MiUpdate and the cloud save run.
		miGestor.Estadeando(GestorCosas.Estados.Loading);
	
		SaveLoad.MiUpdate();
		// Save the cloud variables
        Cloud.Storage.Save();
		
		Empieza();//llama al empieza de este script, no de gestorCosas
	}
	
	/// <summary>
	/// Disabling this component triggers OnDisable, which cancels Comprobador and drops the cloud
	/// event handler.
	/// </summary>
	public void Empieza() 
    {
       
        miGestor.enabled=true;
        miMaster.enabled=true;
        miGestor.MenuStart();
        menuPartidas.SetActive(false);
        miSwipe.enabled=false;
        this.GetComponent<InicioJuego>().enabled=false;
    }
	
	
    /// <summary>
    /// A new Game is created first so that SaveLoad.CloudGameLoad can fill it from the chosen slot.
    /// Control then passes to the managers exactly as in Empieza.
    /// </summary>
    void CargaOtra(int cualCargo)//cuando ya tiene partida, carga una partida de las de arriba.
    {
        Cloud.Storage.Load();
       
        SaveLoad.SlotUsado=cualCargo;
        Game.current = new Game();
        
		SaveLoad.CloudGameLoad(cualCargo);
		
		
	
        miGestor.enabled=true;
        miMaster.enabled=true;
        miGestor.MenuStart();
       
        menuPartidas.SetActive(false);
        miSwipe.enabled=false;
       
       this.GetComponent<InicioJuego>().enabled=false;
       CancelInvoke();
	

	}
   

    // GetKeyDown is only true during the frame the key went down, so Escape is checked every frame.
    void Update()
	{
        // Escape is ignored during the first-run tutorial, when firstPlay is 0.
        if(firstPlay!=0 && Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}

    /// <summary>
    /// Runs every 2 seconds and refreshes the slot labels on each tick. Until a slot is picked, it
    /// re-checks connectivity and shows the slot menu when online. This lets the menu appear once a
    /// lost connection returns.
    /// </summary>
    void Comprobador()
	{
       
        if(firstPlay==0)
			return;


        
        Debug.Log("estoy contestado "+Noconectado+"creando partida "+creandoParty);
        RellenaDatos();


        if(!creandoParty)
        {
        	try
	        {
	            Noconectado = !(CloudOnce.Internal.Utils.InternetConnectionUtils.GetConnectionStatus() == CloudOnce.Internal.InternetConnectionStatus.Connected);
	        }
	        catch (System.NotSupportedException)
	        {
	            Noconectado = (Application.internetReachability == NetworkReachability.NotReachable);
	        }
	      

	        if (Noconectado)
	        {
	        	 txAvisoCargo.text="Internet Connection required...";
	        	LoadCosas.SetActive(true);
				CargarB.SetActive(true);
				CancelB.SetActive(true);
	            
	            GooglePlayGames.OurUtils.Logger.d("Failure seems to be due to lack of Internet. Will try to connect again next time.");
	        }
	        else
	        {
	        	 txAvisoCargo.text="Internet Connection required...";
	        	 LoadCosas.SetActive(false);
	            menuPartidas.SetActive(true);
	            GooglePlayGames.OurUtils.Logger.d("Must assume the failure is due to player opting out of the sign-in process, setting guest user as default");
	        }
	    }
		
	}
	/// <summary>
	/// For the given slot, clears the used flag and sets the name to "Empty". It zeroes every
	/// upgrade and the ship and sets the level back to 1, in both prefs and CloudVariables. Slot 1
	/// keys have no suffix, while slots 2 and 3 append their number, so shieldN2 becomes shieldN22.
	/// One cloud save at the end covers all changes, and any other number only saves.
	/// </summary>
	public void Delete(int CualBorro)
	{
	
	 if(CualBorro==1)
	    {
	        PlayerPrefs.SetInt("slotusado1",0);
	        PlayerPrefs.SetString("navename1","Empty");
	        CloudVariables.navename1="Empty";


	        PlayerPrefs.SetInt("basicShoot",0);
	        CloudOnce.CloudVariables.basicShoot = 0;

	        PlayerPrefs.SetInt("doubleShoot",0);
	        CloudOnce.CloudVariables.doubleShoot = 0;

	        PlayerPrefs.SetInt("diagonalShoot",0);
	        CloudOnce.CloudVariables.diagonalShoot = 0;

	        PlayerPrefs.SetInt("quadShoot",0);
	        CloudOnce.CloudVariables.quadShoot = 0;

	        PlayerPrefs.SetInt("droneMisil",0);
	        CloudOnce.CloudVariables.droneMisil = 0;

	        PlayerPrefs.SetInt("droneShoot",0);
	        CloudOnce.CloudVariables.droneShoot = 0;

	        PlayerPrefs.SetInt("gxMisil",0);
	        CloudOnce.CloudVariables.gxMisil = 0;

	        PlayerPrefs.SetInt("gxSpecial",0);
	        CloudOnce.CloudVariables.gxSpecial = 0;

	        PlayerPrefs.SetInt("shieldN2",0);
	        CloudOnce.CloudVariables.shieldN2 = 0;

	        PlayerPrefs.SetInt("nivel",1);
	        CloudOnce.CloudVariables.nivel = 1;

	        PlayerPrefs.SetInt("magnet",0);
	        CloudOnce.CloudVariables.magnet = 0;

	        PlayerPrefs.SetInt("nave",0);
	        CloudOnce.CloudVariables.nave = 0;
	    }

	    if(CualBorro==2)
	    {
	        PlayerPrefs.SetInt("slotusado2",0);
	        PlayerPrefs.SetString("navename2","Empty");
	        CloudVariables.navename2="Empty";

	        PlayerPrefs.SetInt("basicShoot2",0);
	        CloudOnce.CloudVariables.basicShoot2 = 0;

	        PlayerPrefs.SetInt("doubleShoot2",0);
	        CloudOnce.CloudVariables.doubleShoot2 = 0;

	        PlayerPrefs.SetInt("diagonalShoot2",0);
	        CloudOnce.CloudVariables.diagonalShoot2 = 0;

	        PlayerPrefs.SetInt("quadShoot2",0);
	        CloudOnce.CloudVariables.quadShoot2 = 0;

	        PlayerPrefs.SetInt("droneMisil2",0);
	        CloudOnce.CloudVariables.droneMisil2 = 0;

	        PlayerPrefs.SetInt("droneShoot2",0);
	        CloudOnce.CloudVariables.droneShoot2 = 0;

	        PlayerPrefs.SetInt("gxMisil2",0);
	        CloudOnce.CloudVariables.gxMisil2 = 0;

	        PlayerPrefs.SetInt("gxSpecial2",0);
	        CloudOnce.CloudVariables.gxSpecial2 = 0;

	        PlayerPrefs.SetInt("shieldN22",0);
	        CloudOnce.CloudVariables.shieldN22 = 0;

	        PlayerPrefs.SetInt("nivel2",1);
	        CloudOnce.CloudVariables.nivel2 = 1;

	        PlayerPrefs.SetInt("magnet2",0);
	        CloudOnce.CloudVariables.magnet2 = 0;

	        PlayerPrefs.SetInt("nave2",0);
	        CloudOnce.CloudVariables.nave2 = 0;
	    }

	    if(CualBorro==3)
	    {
	        PlayerPrefs.SetInt("slotusado3",0);
	        PlayerPrefs.SetString("navename3","Empty");
	        CloudVariables.navename3="Empty";

	        PlayerPrefs.SetInt("basicShoot3",0);
	        CloudOnce.CloudVariables.basicShoot3 = 0;

	        PlayerPrefs.SetInt("doubleShoot3",0);
	        CloudOnce.CloudVariables.doubleShoot3 = 0;

	        PlayerPrefs.SetInt("diagonalShoot3",0);
	        CloudOnce.CloudVariables.diagonalShoot3 = 0;

	        PlayerPrefs.SetInt("quadShoot3",0);
	        CloudOnce.CloudVariables.quadShoot3 = 0;

	        PlayerPrefs.SetInt("droneMisil3",0);
	        CloudOnce.CloudVariables.droneMisil3 = 0;

	        PlayerPrefs.SetInt("droneShoot3",0);
	        CloudOnce.CloudVariables.droneShoot3 = 0;

	        PlayerPrefs.SetInt("gxMisil3",0);
	        CloudOnce.CloudVariables.gxMisil3 = 0;

	        PlayerPrefs.SetInt("gxSpecial3",0);
	        CloudOnce.CloudVariables.gxSpecial3 = 0;

	        PlayerPrefs.SetInt("shieldN23",0);
	        CloudOnce.CloudVariables.shieldN23 = 0;

	        PlayerPrefs.SetInt("nivel3",1);
	        CloudOnce.CloudVariables.nivel3  = 1;

	        PlayerPrefs.SetInt("magnet3",0);
	        CloudOnce.CloudVariables.magnet3 = 0;

	        PlayerPrefs.SetInt("nave3",0);
	        CloudOnce.CloudVariables.nave3 = 0;
	    }
	    Cloud.Storage.Save();
	
	}

}
