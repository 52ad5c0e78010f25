/*
 * Sets up the race scene. It spawns the selected car at this object's pose, registers it and its
 * engine audio with the managers, and prepares a police car. Each physics step it advances the
 * game state. Once the player reaches speed 80 while police is enabled, it places the hidden
 * police car behind the player and activates it.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
	public static GamePlay Instance;
	public SpawnParent spawnParent;
	//跟随主角摄像机坐标
	public Transform CameraFollow3;
	public Vector3 follow;
	public PoliceCar policeCar;
	public Transform roads;
	public Transform[] roadWay;
	// Use this for initialization
	void Start () {
		Instance = this;
		// Camera offset: this object's x, 7 above its y, and a fixed z of 8.05.
		follow.x = transform.position.x;
		follow.y = transform.position.y +7;
		follow.z = 8.05f;
		GameMgr.Instance.over = false;
		// The prefab index is the selected car's id, so that id must index GameContext's prefabs.
		GameObject play =Instantiate((GameContext.gameContext.prefabs[CarManager.Instance.currentCar.id]), transform.position,transform.rotation) as GameObject;
		spawnParent.play = play;
		GameMgr.Instance.lineCarControl = play.GetComponent<LineCarControl>(); //获取主角组件赋值
		GameMgr.Instance.spawnParent = spawnParent;
		SetManager.Instance.audioList.Add(GameMgr.Instance.lineCarControl.lineCarAudio.source);
		if(SoundManager.Instance != null)
		{
			SoundManager.Instance.StopBGM();
		}

		// InitPlayer runs after lineCarControl and spawnParent have been assigned.
		GameMgr.Instance.InitPlayer();

		// With no police car in the scene, one is loaded, given this pose, the roads and the
		// player, then hidden until FixedUpdate shows it.
		if(policeCar == null)
		{
			GameObject police = Instantiate(ResManager.Instance.LoadPrefab("PoliceCar")) as GameObject;
			police.transform.position = transform.position;
			police.transform.rotation = transform.rotation;
			policeCar = police.GetComponent<PoliceCar>();
			policeCar.road = roads;
			policeCar.roadWays = roadWay;
			policeCar.player = GameMgr.Instance.lineCarControl;
			policeCar.gameObject.SetActive(false);
		}else
		{
			// A police car placed in the scene is only linked to the player and shown at once.
			policeCar.player = GameMgr.Instance.lineCarControl;
			policeCar.gameObject.SetActive(true);
		}



	}


	void FixedUpdate () {
		GameMgr.Instance.GameUpdate();
		//当前车速超过80时生成
		if(GameMgr.Instance.lineCarControl.CurrentSpeed >=80 && GameMgr.Instance.police  && policeCar  && !policeCar.gameObject.activeSelf)
		{
			// The spawn point keeps this object's x and y, with z 20 behind the player, and the
			// car restarts at speed 25.
			Vector3 vel ;
			vel.x = transform.position.x;
			vel.y = transform.position.y;
			vel.z = GameMgr.Instance.lineCarControl.transform.position.z -20;
			policeCar.speed = 25;
			policeCar.gameObject.SetActive(true);
			policeCar.transform.position = vel;
			
		}

	}
}
