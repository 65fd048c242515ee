/*
 * Moves an object that runs two motions at once after it is enabled. One drifts to a random point
 * at height 5, then glides to endTarget and deactivates. The other pulls toward the player's ship
 * at a speed taken from the saved magnet level. Touching an object tagged Player stops both
 * motions and sends the object to finaltarget, where it spawns the PartisFin effect and
 * deactivates.
 */
using System.Collections;
using UnityEngine;
public class ToPlayer : MonoBehaviour
{
    Transform target;
	public float SpeedToPlayer;
	public float speedTo;
	public float speedRota;
	public BoxCollider miBox;
	public AnimationCurve distanceVsSpeed;
	public string PartisFin;
	public Transform finaltarget;
	public Transform endTarget;
    void OnEnable()
    {
    	transform.localScale = Vector3.one;
    	transform.parent=null;
		gameObject.layer= UnityConstants.Layers.Balas;
		// Set only while null, so later enables keep the first ship transform found.
		if (target == null){
			target = GestorCosas.miNave;
		}		
		StopAllCoroutines();
		StartCoroutine(MiStart());
        // Both routines move the position every frame, so the actual path is the sum of the drift
        // and the pull.
        StartCoroutine(MiUpdate());
        transform.parent=null;
        SpeedToPlayer= Game.current.magnet.level;        
    }
    IEnumerator MiStart(){
		// The same offset, between -2.85 and 2.85, goes on x and z. The drift ends within 1.95
		// units of that point.
		float miran= Random.Range(-2.85f,2.85f);
		Vector3 randomDirection = new Vector3(transform.position.x+miran,5,transform.position.z+miran);
		while (Vector3.Distance(transform.position, randomDirection) > 1.95f){
            float step = speedTo * 0.05f * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, randomDirection, step);
			yield return null;
		}
		StartCoroutine(ToSuEnd());
	}
	IEnumerator ToSuEnd(){
		while (Vector3.Distance(transform.position, endTarget.position) > 0.01f){
            float step = speedTo *0.5f * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, endTarget.position, step);
			yield return null;
		}
		gameObject.SetActive(false);
	}
	
    IEnumerator MiUpdate()
    {
        while (Vector3.Distance(transform.position, target.position) > 0.01f){
			float step = SpeedToPlayer * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
			// The turn rate is scaled by distanceVsSpeed, evaluated at the current distance to the
			// ship.
			transform.Rotate(Vector3.up, speedRota * Time.deltaTime* 			distanceVsSpeed.Evaluate(Vector3.Distance(transform.position,target.position) ));
            yield return null;
        }
    }
  	void OnTriggerEnter(Collider bala){
		if (bala.gameObject.tag == "Player") {
            StopAllCoroutines();
            SumaGema();
        }
        
	}
	void TheEnd(){
		PoolManager.Spawn(PartisFin, transform.position, transform.rotation);
		StopAllCoroutines();
		gameObject.SetActive(false);
	}
	void SumaGema(){		
        StartCoroutine(ToLeft());
	}
	IEnumerator ToLeft(){
		while (Vector3.Distance(transform.position, finaltarget.position) > 0.01f){			
            float step = speedTo*20 * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, finaltarget.position, step);
			yield return null;
		}
		TheEnd();
	}
}
