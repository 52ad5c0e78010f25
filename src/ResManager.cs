/*
 * Loads an asset from a Resources folder by its path; Resources.Load returns null when nothing is
 * found there.
 */
using UnityEngine;

public class ResManager : Singleton<ResManager>
{
    public Object LoadPrefab(string name)
    {
        return Resources.Load(name);
    }
}
