/*
 * Keeps a player car's colour, lock state and four upgrade levels in the prefs, under keys built
 * from its name, so cars with equal names would share them.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// A player car; its colour, lock and levels are kept in the prefs.
/// </summary>
public class Car
{
    public int id;
    public string name;
    public int price;

    /// <summary>
    /// Stored under the bare name; white when unset.
    /// </summary>
    public Color color { get { return PlayerPrefs.GetColor(name, Color.white); } set { PlayerPrefs.SetColor(name, value); } }
    /// <summary>
    /// When unset, only car id 0 is unlocked.
    /// </summary>
    public bool Locked { get { return PlayerPrefs.GetBool(name + "Locked", id != 0); } set { PlayerPrefs.SetBool(name + "Locked", value); } }
    /// <summary>
    /// Each level reads 0 until it is set.
    /// </summary>
    public int SpeedLevel { get { return PlayerPrefs.GetInt(name + "Speed"); } set { PlayerPrefs.SetInt(name + "Speed", value); } }
    public int BrakeLevel { get { return PlayerPrefs.GetInt(name + "Brake"); } set { PlayerPrefs.SetInt(name + "Brake", value); } }
    public int FuelLevel { get { return PlayerPrefs.GetInt(name + "Fuel"); } set { PlayerPrefs.SetInt(name + "Fuel", value); } }
    public int AccLevel { get { return PlayerPrefs.GetInt(name + "Acc"); } set { PlayerPrefs.SetInt(name + "Acc", value); } }
}
