/*
 * Drives a pooled traffic car forward each physics step, either straight or with periodic drifts
 * to a randomly chosen lane x. A drift flashes the yellow light. About every 0.2 s, rays cast
 * along its own layer set flags that raise or lower speed by 4 per second. BeforeGetObject rerolls
 * speed, mode and lane-change delay when the car is reused from the pool. On Map.Type.Two, cars in
 * lanes One and Two are turned 180 degrees to face the other way.
 */
using UnityEngine;
using System.Collections;

public class CarAI : AI {

	public AIType type;
	public Way way;
	/// <summary>
	/// 道路坐标
	/// </summary>
	private float[] roadWay;
	public float speed;
	private float timer;
	/// <summary>
	/// Seconds until the next lane change; it is set to 10000 while a change runs so the change
	/// cannot retrigger midway.
	/// </summary>
	private float restimer;

	/// <summary>
	/// 时候切换道路
	/// </summary>
	private bool change;

	private Rigidbody rig;
	public Way newWay;

	private GameObject lightRed;
	private GameObject lightYellow;
	
	void Awake () {
		roadWay = RoadSetting.Instance.roadWay;
		rig = GetComponent<Rigidbody>();
		lightRed = transform.Find("lightRed").gameObject;
		lightYellow = transform.Find("lightYellow").gameObject;
		// Mask of only this car's own layer, so RayHit senses other cars on the same layer.
		lm = 1 << gameObject.layer;

	}

	void Start(){
		if(MapManager.Instance.currentMap.type == Map.Type.Two)
		{
			if(way == Way.One||way==Way.Two)
			{
				transform.eulerAngles = new Vector3(0,180,0);
			}else{
				transform.eulerAngles = new Vector3(0,0,0);
			}
		}
	}


	private Vector3 dir;
	
	public float temp;
	
	public void FixedUpdate () {
		switch(type)
		{
		case AIType.Vertical:
			MoveVertical();
			break;
		case AIType.Chanage:
			MoveChanage();
			break;
		}

		// The ray checks run at most once per 0.2 s, not every step.
		t += Time.deltaTime;
		if(t >0.2f)
		{
			t = 0;
			RayHit();
		}
		
		// Both flags can be set at once, with a car 10 units ahead and one behind, and the two
		// changes then cancel.
		if(addSpeed)
		{
			speed += Time.deltaTime *4;
		}
		if(minSpeed)
		{
			speed -= Time.deltaTime*4;
		}
	}

	public bool addSpeed;
	public bool minSpeed;
	//重新在对象池获取时调用
	public void BeforeGetObject()
	{
		speed = Random.Range(GameMgr.Instance.aiSpeed,GameMgr.Instance.aiSpeed + 10);
		// The int overload excludes the upper bound, so the first lane change waits 6 to 9 whole
		// seconds.
		restimer =Random.Range(6,10);
		timer = 0;
		// rd is only 0 or 1, so the default branch is never reached.
		int rd = Random.Range(0,2);
		switch(rd)
		{
		case 1:
			type = AIType.Chanage;
			break;
		case 0:
			type = AIType.Vertical;
			break;
		default:
			break;
		}
		
		// During a police chase every car drives straight, with no lane changes.
		if(GameMgr.Instance.police)
		{
			type = AIType.Vertical;
		}
		if(MapManager.Instance.currentMap.type == Map.Type.Two)
		{
			if(way == Way.One||way==Way.Two)
			{
				transform.eulerAngles = new Vector3(0,180,0);
			}else{
				transform.eulerAngles = new Vector3(0,0,0);
			}
		}
	}

	void MoveVertical()
	{
		transform.Translate(Vector3.forward*speed*Time.deltaTime);
	}


	void MoveChanage()
	{
		timer += Time.deltaTime;
		// For example, with restimer 7 the change begins once 7 s have built up; then restimer
		// becomes 10000.
		if(timer >= restimer)
		{
			change = true;
			restimer=10000;
			RandomWay();
			YellowLight();
		}
		transform.Translate(Vector3.forward *speed*Time.deltaTime);
		if(change){
			// The car slides sideways at 0.25 units per second until its x is within 0.2 of temp.
			// It then clears the change and waits a fresh 3 or 4 seconds.
			if(transform.position.x - temp>=0.2f)
			{
				transform.Translate(-transform.right * Time.deltaTime *0.25f);
			}else if(transform.position.x -temp<-0.2f)
			{
				transform.Translate(transform.right * Time.deltaTime*0.25f);
			}else{
				change = false;
				timer = 0;
				restimer = Random.Range(3,5);
			}
		}
		
	}

	void RandomWay()
	{
		int rd;
		// On a two-way map the car only picks within its own pair of lanes, One/Two or
		// Three/Foure, so it never crosses into the opposite direction. Otherwise rd doubles as
		// the roadWay index.
		if(MapManager.Instance.currentMap.type == Map.Type.Two)
		{
			rd = Random.Range(0,2);
			if(way == Way.One||way==Way.Two)
			{
				switch(rd)
				{
				case 0:
					way = Way.One;
					temp = roadWay[0];
					break;
				case 1:
					way = Way.Two;
					temp = roadWay[1];
					break;
				}
			}else if(way ==Way.Three  || way ==Way.Foure)
			{
				switch(rd)
				{
				case 0:
					way = Way.Three;
					temp = roadWay[2];
					break;
				case 1:
					way = Way.Foure;
					temp = roadWay[3];
					break;
				}
			}
		}else{
			rd = Random.Range(0,4);
			switch(rd)
			{
			case 0:
				way = Way.One;
				break;
			case 1:
				way =Way.Two;
				break;
			case 2:
				way = Way.Three;
				break;
			case 3:
				way =Way.Foure;
				break;
			}
	
			temp = roadWay[rd];
		}

	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Player")
		{
			// A hit from the player throws this car forward at 15 units per second along world z.
			rig.velocity= 15* Vector3.forward;
		}
	}
	

	public void RedLight(bool b)
	{
		lightRed.SetActive(b);
	}
	
	public void YellowLight()
	{
		StartCoroutine(Yellow());
	}
	
	/// <summary>
	/// The light shows for 0.1 s and is switched off, four times, about 0.4 s in all.
	/// </summary>
	IEnumerator Yellow()
	{
		int i = 0;
		while (i <4) {
			lightYellow.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			lightYellow.SetActive(false);
			i++;
				}
	}


	private float t;
	private LayerMask lm;

	//简单的速度控制
	private void RayHit()
	{
		RaycastHit hit;
		if(Physics.Raycast(transform.position,transform.forward,out hit,10,lm))
		{
			minSpeed = true;
		}else{
			minSpeed = false;
		}
		
		if(Physics.Raycast(transform.position,-transform.forward,out hit,10,lm))
		{
			addSpeed = true;
		}
		else{
			addSpeed = false;
		}
	}


}
