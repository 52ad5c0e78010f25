/*
 * Each frame, drops cars deactivated elsewhere and records each car once as the player passes it.
 * It returns cars more than behind units back to the pool, then spawns replacements at ever larger
 * z so new cars never land on earlier ones.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps GameMgr.aiNum AI cars ahead of the player and hides those left behind.
/// </summary>
public class SpawnParent : MonoBehaviour
{
    public GameObject play;
    public float ahead = 60;
    public float behind = 30;
    private List<GameObject> cars = new List<GameObject>();
    private List<GameObject> passed = new List<GameObject>();
    private float lastZ;

    void Update()
    {
        float[] roadWay = RoadSetting.Instance.roadWay;
        Vector3 pos = play.transform.position;
        cars.RemoveAll(car => !car.activeSelf);
        foreach (GameObject car in cars.ToArray())
        {
            float dz = car.transform.position.z - pos.z;
            // passed keeps a car from being counted twice on later frames while it is still behind
            // the player.
            if (dz < 0 && !passed.Contains(car))
            {
                passed.Add(car);
                // A pass is a miss when the car is within one lane spacing sideways and
                // lineCarControl's speed is above 80.
                if (Mathf.Abs(car.transform.position.x - pos.x) < roadWay[1] - roadWay[0] && GameMgr.Instance.lineCarControl.CurrentSpeed > 80)
                    GameMgr.Instance.miss++;
            }
            if (dz < -behind)
            {
                cars.Remove(car);
                PoolW.Instance.HideAICar(car);
            }
        }
        while (cars.Count < GameMgr.Instance.aiNum)
        {
            int lane = Random.Range(0, 4);
            // lastZ only grows: with player z 100 and ahead 60, a car goes 15 to 30 past the
            // larger of lastZ and 160. Cars spawned in one frame therefore stack 15 to 30 apart.
            // Lane is 0 to 3, so roadWay needs four entries.
            lastZ = Mathf.Max(lastZ, pos.z + ahead) + Random.Range(15f, 30f);
            GameObject car = PoolW.Instance.GetAICar((Way)lane, new Vector3(roadWay[lane], pos.y, lastZ));
            // The pool may hand back a car still listed in passed; removing it lets that car count
            // a pass again.
            passed.Remove(car);
            cars.Add(car);
        }
    }
}
