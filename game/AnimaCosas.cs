/*
 * When a trigger touches something tagged "Gema", plays the pop animation and adds one diamond;
 * "GemaReward" adds ten.
 */
using UnityEngine;
public class AnimaCosas : MonoBehaviour
{

    public Animation miAnimGem;
	void OnTriggerEnter(Collider bala){
		if (bala.gameObject.tag == "Gema") {
            miAnimGem.Play("GemaPopTxt");
            MasterCore.misDiam ++;
        }
        if (bala.gameObject.tag == "GemaReward") {
            miAnimGem.Play("GemaPopTxt");
            MasterCore.misDiam += 10;
        }
		
	}
}
