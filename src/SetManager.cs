/*
 * Settings persisted in the prefs: mute, mirrors, camera and control type.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
using System.Collections.Generic;

/// <summary>
/// The settings, kept in the prefs.
/// </summary>
public class SetManager : Singleton<SetManager>
{
    public List<AudioSource> audioList = new List<AudioSource>();

    public bool SoundMute
    {
        get { return PlayerPrefs.GetBool("Mute"); }
        // Setting mute also applies it to every AudioSource in audioList; reading only reads the
        // pref.
        set
        {
            PlayerPrefs.SetBool("Mute", value);
            foreach (AudioSource source in audioList)
            {
                source.mute = value;
            }
        }
    }

    /// <summary>
    /// When unset: mirrors on, camera 3, control 1.
    /// </summary>
    public bool UseMirrors { get { return PlayerPrefs.GetBool("Mirrors", true); } set { PlayerPrefs.SetBool("Mirrors", value); } }
    public int CameraType { get { return PlayerPrefs.GetInt("Camera", 3); } set { PlayerPrefs.SetInt("Camera", value); } }
    public int ControlType { get { return PlayerPrefs.GetInt("Control", 1); } set { PlayerPrefs.SetInt("Control", value); } }

    /// <summary>
    /// Only shows or hides the mirror of GameMgr's lineCarControl; the UseMirrors pref is left
    /// unchanged.
    /// </summary>
    public void SetUseMirrors(bool b)
    {
        GameMgr.Instance.lineCarControl.mirror.SetActive(b);
    }
}
