/*
 * Keeps this object at a fixed distance behind the assigned car on z, following its x and keeping
 * its own height.
 */
using UnityEngine;

public class CameraContiner : MonoBehaviour {
	public static CameraContiner Instance;
	public Transform car;
	public float distance;
	void Awake(){
		Instance = this;
	}
	void LateUpdate () {
		if(car)
		{
		transform.position = new Vector3(car.position.x,transform.position.y,car.position.z - distance);
		}else
		{
			// With no car assigned, it moves forward at 10 units per second.
			transform.Translate(Vector3.forward*Time.deltaTime*10);
		}
	}
}
