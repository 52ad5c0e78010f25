/*
 * Holds a map's id, price and mode; its lock flag lives in the prefs under a key built from the
 * id, and only map 0 defaults to unlocked.
 */
using PreviewLabs;

public class Map
{
    public enum Type
    {
        One, Two, Timer, No
    }

    public int Id;
    public int Price;
    public Type type = Type.One;

    public bool Locked { get { return PlayerPrefs.GetBool("Map" + Id + "Locked", Id != 0); } set { PlayerPrefs.SetBool("Map" + Id + "Locked", value); } }
}
