/*
 * Pool of AI cars. GetAICar reuses the car hidden longest or creates one from the "AICar" prefab,
 * then gives it its way and calls BeforeGetObject. HideAICar turns a car off and puts it back in
 * the pool.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pool of AI cars.
/// </summary>
public class PoolW : MonoBehaviour
{
    public static PoolW Instance;
    private List<GameObject> hidden = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    public GameObject GetAICar(Way way, Vector3 pos)
    {
        GameObject go;
        if (hidden.Count > 0)
        {
            // Taking from the front reuses cars in the order they were hidden.
            go = hidden[0];
            hidden.RemoveAt(0);
            go.transform.position = pos;
            go.SetActive(true);
        }
        else
        {
            go = Instantiate(ResManager.Instance.LoadPrefab("AICar"), pos, Quaternion.identity) as GameObject;
        }
        CarAI carAI = go.GetComponent<CarAI>();
        carAI.way = way;
        carAI.BeforeGetObject();
        return go;
    }

    public void HideAICar(GameObject go)
    {
        go.SetActive(false);
        // The Contains check keeps a car hidden twice from entering the pool twice and being
        // handed out to two callers.
        if (!hidden.Contains(go))
            hidden.Add(go);
    }
}
