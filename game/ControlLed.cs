/*
 * Runs a looping LED chase while enabled. It lights each sprite in leds in order, then turns them
 * off in the same order, waiting timesi seconds after each one. The two coroutines keep starting
 * each other, and disabling the object stops them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ControlLed : MonoBehaviour {

	public SpriteRenderer[] leds;
	public float timesi;


	void OnEnable(){
		StartCoroutine (Encendido ());

	}

	IEnumerator Encendido(){
		foreach(SpriteRenderer miled in leds){
			miled.enabled = true;
			yield return new WaitForSeconds(timesi);
		}
		StartCoroutine (Apagado ());
	}

	IEnumerator Apagado(){
		foreach(SpriteRenderer miled in leds){
			miled.enabled = false;
			yield return new WaitForSeconds(timesi);
		}
		StartCoroutine (Encendido ());
	}
	void OnDisable(){
		StopAllCoroutines ();
	}
}
