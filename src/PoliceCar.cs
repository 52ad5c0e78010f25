/*
 * Chases the player's line car. Once ahead, it eases its speed toward a value taken from the
 * player's CurrentSpeed; while not ahead, it accelerates, drags the road object along, and casts a
 * ray down each lane about every 0.2 s. Calu picks the lane with the longest hit distance. Move
 * steers toward that lane, or toward the player's x once close, and tilts the body by the steer
 * value. Cars it hits blink and go back to PoolW.
 */
using UnityEngine;
using System.Collections;

public class PoliceCar : MonoBehaviour {

	public Transform road;
	public Transform body;
	public Transform Wheel1;
	public Transform Wheel2;

	public Transform BlueLight;
	public Transform RedLight;

	public Transform[] roadWays;

	public float speed;
	public float angle;
	public float angleSpeed;
	public float gotoRoad;
	public int roadId;
	private bool b;
	private bool change;
	private float t;
	private Quaternion target;
	public LineCarControl player;
	private float steer;
	public AudioSource audio;
	private float dis;
	private RaycastHit[] hit = new RaycastHit[4];
	/// <summary>
	/// Hysteresis margin: it is 10 while behind and 0 once ahead. With the player at z 100, the car
	/// enters the ease mode past 110 and keeps it while above 100.
	/// </summary>
	float d = 10;
	/// <summary>
	/// The lane rays only see layers 2, 10 and 13.
	/// </summary>
	LayerMask lm= 1<<2 |1<<10 |1<<13; 

	
	void Start () {
		GameMgr.Instance.aiNum = 10;
		audio.Play();

	}

	
	void FixedUpdate () {

		if(transform.position.z  > player.transform.position.z + d)
		{
			speed = Mathf.Lerp(speed,GameMgr.Instance.lineCarControl.CurrentSpeed*0.277f-2,Time.deltaTime);
			d = 0;
		}else{
			d = 10;
			speed += Time.deltaTime *5;
			Vector3 pos = transform.position;
			pos.x = road.transform.position.x;
			pos.z = transform.position.z -2;
			road.position = pos;
			
			t+= Time.deltaTime;
			if(t >0.2f)
			{
				t = 0;
				RayHit();
			}
		}

		Calu();
		Move();
	}

	/// <summary>
	///计算是否有障碍物
	/// </summary>
	private int Calu()
	{
		// Strict greater-than means that on ties the lowest index wins. id ranges 0 to 3, so
		// roadWays needs at least four entries.
		float max = hit[0].distance;
		int id = 0;
		for (int i = 0; i < hit.Length; i++) {
			if(hit[i].distance > max)
			{
				max = hit[i].distance;
				id = i;
			}
						
		}
		
		gotoRoad = roadWays[id].position.x;
		dis = hit[id].distance;
		roadId = id;
		return id;
	}
	
	void Move()
	{
		
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		Wheel1.transform.Rotate(Vector3.right,speed);
		Wheel2.transform.Rotate(Vector3.right,speed);
		BlueLight.transform.Rotate(Vector3.up,10);
		RedLight.transform.Rotate(Vector3.up,10);

		// While not more than 10 units ahead of the player, it moves toward the chosen lane at a
		// fixed 5 units per second. Past that point it follows the player's x at a rate scaled by
		// speed.
		if(transform.position.z < player.transform.position.z+10)
		{
			if(transform.position.x - gotoRoad>=0.2f)
			{
				transform.Translate(-transform.right*Time.deltaTime*5);
				steer = -1;
			}else if(transform.position.x -gotoRoad<=-0.2f)
			{
				transform.Translate(transform.right*Time.deltaTime*5);
				steer = 1;
			}else{
				steer = 0;
			}
			
		}else{
			if(transform.position.x - player.transform.position.x>=0.2f)
			{
				transform.Translate(-transform.right * Time.deltaTime * speed*0.04f);
				steer = Mathf.Lerp(steer,-1,Time.deltaTime*2);
			}else if(transform.position.x -player.transform.position.x<=-0.2f)
			{
				transform.Translate(transform.right  * Time.deltaTime * speed*0.04f);
				steer = Mathf.Lerp(steer,1,Time.deltaTime*2);
			}else{
				steer = Mathf.Lerp(steer,0,Time.deltaTime*2);
			}
		}
		
		// steer runs from -1 to 1, so the body yaw stays within plus or minus angle degrees.
		target = Quaternion.Euler(0,steer * angle,0);	
		body.rotation = Quaternion.Lerp(body.rotation,target,Time.deltaTime*angleSpeed);
	}
	
	void RayHit()
	{
		for (int i = 0; i < roadWays.Length; i++) {
			// Each lane's result is written into the hit slot with the same index, up to 1000
			// units ahead.
			if(Physics.Raycast(roadWays[i].position,Vector3.forward,out hit[i],1000,lm))
			{
				Debug.DrawRay(roadWays[i].position,Vector3.forward*hit[i].distance,Color.red);
			}
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "AI")
		{
			StartCoroutine(HideCar(col.gameObject));
		}
	}
	
	
	/// <summary>
	/// Toggles the hit car four times, 0.2 s apart, before handing it to PoolW.HideAICar.
	/// </summary>
	IEnumerator HideCar(GameObject go)
	{
		go.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		go.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		go.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		go.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		PoolW.Instance.HideAICar(go);
	
	}
}
