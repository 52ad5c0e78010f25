/*
 * Turns on the red lights of the CarAI on this object's root while a Player-tagged collider is
 * inside this trigger, and turns them off when it leaves.
 */
using UnityEngine;

public class AIBackTrigger : MonoBehaviour {

	private CarAI carAI;
	void Awake () {
		carAI = transform.root.GetComponent<CarAI>();
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player"){
			carAI.RedLight(true);

		}
	}


	void OnTriggerExit(Collider col)
	{
		if(col.tag == "Player"){
			carAI.RedLight(false);
		}
	}
}
