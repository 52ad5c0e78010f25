// Stand-in for Unity's scene management (UnityEngine.SceneManagement): a scene is a name; loading one destroys the old objects and lets the host build the new ones. Not Unity.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    /// <summary>
    /// Unlike Unity, this includes objects kept by DontDestroyOnLoad.
    /// </summary>
    public GameObject[] GetRootGameObjects() => Engine.all.Where(g => g.transform.parent == null).ToArray();
}

public enum LoadSceneMode
{
    Single
}

public static class SceneManager
{
    static string active = "", pending;
    public static event Action<Scene, LoadSceneMode> sceneLoaded;
    public static Scene GetActiveScene() => new() { name = active };
    public static void LoadScene(string name) => pending = name;

    internal static void Finish()
    {
        if (pending == null)
            return;
        active = pending;
        pending = null;
        foreach (var g in GetActiveScene().GetRootGameObjects())
            if (!g.keep)
                Object.Destroy(g);
        sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
    }
}
