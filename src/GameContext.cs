using UnityEngine;

/// <summary>
/// Holds the player cars' prefabs; one only, kept across scenes.
/// </summary>
public class GameContext : MonoBehaviour
{
    public static GameContext gameContext;
    public GameObject[] prefabs;

    void Awake()
    {
        if (gameContext)
        {
            Destroy(gameObject);
            return;
        }
        gameContext = this;
        DontDestroyOnLoad(gameObject);
    }
}
