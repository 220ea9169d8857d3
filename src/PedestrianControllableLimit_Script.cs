/*
 * Hands any human that enters this trigger over to its own script, taking player control away.
 */
using UnityEngine;

public class PedestrianControllableLimit_Script : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D target){
		
		if(target.tag == "LeftHuman"){
			target.GetComponent<LeftHuman_Script>().SetControllableToFalse();		
		}
		else if(target.tag == "RightHuman"){
			target.GetComponent<RightHuman_Script>().SetControllableToFalse();
		}	
	} // OnTriggerEnter2D(target)
} // class
