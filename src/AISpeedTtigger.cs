/*
 * Raises the parent CarAI's speed by about 4 per second while an AI-tagged collider stays inside.
 */
using UnityEngine;

public class AISpeedTtigger : MonoBehaviour {

	private CarAI carAI;
	
	void Awake () {
		carAI = transform.parent.GetComponent<CarAI>();
	}
	
	void OnTriggerStay(Collider col)
	{
		if(col.tag == "AI")
		{
			carAI.speed +=Time.deltaTime *4;
		}
	}
}
