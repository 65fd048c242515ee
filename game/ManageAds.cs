/*
 * Shows Unity Ads videos and then starts a game of the chosen kind through GestorCosas. RewardCoin
 * and RewardWeapon set tipoPartida and show "rewardedVideo" with a callback. A skipped or failed
 * video falls back to "normal". IniciPartida restores audio and calls the matching loader. If the
 * placement is not ready, nothing is shown and no game starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class ManageAds:MonoBehaviour
{
	string tipoPartida;
	GestorCosas miGestor;
	string gameId = "YOUR_GAME_ID";
	void Awake(){
		miGestor = GetComponent<GestorCosas>();
		Advertisement.Initialize(gameId, false);
	}
	/// <summary>
	/// Resets GestorEndLevel.contadorAds to 5 as soon as Show is called, without waiting for the
	/// result.
	/// </summary>
	public void ForcedVideo (){
		if (Advertisement.IsReady())
        {           
            Advertisement.Show();
            GestorEndLevel.contadorAds = 5;
        }
	}
	public void RewardCoin(){
		tipoPartida = "coin";        
        if (Advertisement.IsReady ("rewardedVideo")) {
        	tipoPartida = "coin";          	  
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show ("rewardedVideo",options);
        } 
	}
	public void RewardWeapon(){
		tipoPartida = "damage";        
        if (Advertisement.IsReady ("rewardedVideo")) {
        	tipoPartida = "damage";        	 	  
            var options = new ShowOptions { resultCallback = HandleShowResultB };
            Advertisement.Show ("rewardedVideo",options);
        } 
	}
	/// <summary>
	/// Example: Skipped switches to "normal", so IniciPartida calls LoadSimple instead of LoadCoin.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
	    switch (result)
	    {
	    	    	
	        case ShowResult.Finished:
	            IniciPartida();
	            break;
	        case ShowResult.Skipped:
	        	tipoPartida = "normal";
	            IniciPartida();
	            break;
	        case ShowResult.Failed:
	        	tipoPartida = "normal";
	            IniciPartida();
	            break;
	    }
	}
	void HandleShowResultB (ShowResult result)
	{
	    switch (result)
	    {
	    	    	
	        case ShowResult.Finished:
	            IniciPartida();
	            break;
	        case ShowResult.Skipped:
	        	tipoPartida = "normal";
	            IniciPartida();
	            break;
	        case ShowResult.Failed:
	        	tipoPartida = "normal";
	            IniciPartida();
	            break;
	    }
	}
	/// <summary>
	/// Restores full volume and unpauses the audio listener before loading, whichever kind is
	/// chosen.
	/// </summary>
	void IniciPartida(){
		AudioListener.volume = 1;
        AudioListener.pause = false;
        
	     switch (tipoPartida){
        	case "normal":
        		miGestor.LoadSimple();
        	break;
        	case "coin":
        	GestorEndLevel.contadorAds = 5;
        		miGestor.LoadCoin();
        	break;
        	case "damage":
        	GestorEndLevel.contadorAds = 5;
        		miGestor.LoadWeapon();
        	break;
        }        
	}
}
