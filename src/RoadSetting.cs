using UnityEngine;

public class RoadSetting : MonoBehaviour
{
    public static RoadSetting Instance;
    // The x of the four lanes.
    public float[] roadWay = { -5.25f, -1.75f, 1.75f, 5.25f };

    void Awake()
    {
        Instance = this;
    }
}
