/*
 * Lowers the root CarAI's speed by about 4 per second for each overlapping AI or Player collider,
 * with no lower limit.
 */
using UnityEngine;
public class AIFrontTrigger : MonoBehaviour {

	private CarAI carAI;
	
	void Awake () {
		carAI = transform.root.GetComponent<CarAI>();
	}
	
	void OnTriggerStay(Collider col)
	{
			if(col.tag == "AI"||col.tag == "Player")
			{
				carAI.speed -= Time.deltaTime * 4;
			}
	}
}
