/*
 * Shows in-game driving stats by writing each setter's value into a named image or text element
 * from the inherited ImgDict and TextDict, keyed by strings such as "txtTime" and "imgHighSpeed".
 * Awake runs the base setup first, then attaches a GameInfoViewPresenter to the same GameObject.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Game infomation in game.
/// </summary>
public class GameInfoView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<GameInfoViewPresenter>();
    }

    /// <summary>
    /// Set Time background.
    /// </summary>
    public Color ImgTimeBgColor
    {
        set
        {
            ImgDict["imgTimeBg"].color = value;
        }
    }

    /// <summary>
    /// Set time.
    /// </summary>
    public float Time
    {
        set
        {
            TextDict["txtTime"].text = value.ToString();
        }
    }

    /// <summary>
    /// Set distance.
    /// </summary>
    public float Distance
    {
        set
        {
            // Rounds to two decimals before display, so 3.14159 shows as "3.14".
            TextDict["txtDis"].text = System.Math.Round(value, 2).ToString();
        }
    }

    /// <summary>
    /// Set score.
    /// </summary>
    public int Score
    {
        set
        {
            TextDict["txtScore"].text = value.ToString();
            // Turning txtPassScore off and back on re-runs its enable callbacks every time the
            // score is set.
            TextDict["txtPassScore"].gameObject.SetActive(false);
            TextDict["txtPassScore"].gameObject.SetActive(true);
        }
    }

    public float CurrentSpeed
    {
        set
        {
            // The int cast truncates, so 87.9 displays as "87".
            TextDict["txtCurrentSpeed"].text = ((int)value).ToString();
        }
    }

    public int Gear
    {
        set
        {
            // Gear arrives zero-based and is shown one-based, so 0 displays as "1".
            TextDict["txtCurrentGear"].text = (value + 1).ToString();
        }
    }

    public float HighSpeedOnce
    {
        set
        {
            TextDict["txtHighSpeed"].text = System.Math.Round(value, 1).ToString();
        }
    }

    /// <summary>
    /// Set high speed is show.
    /// </summary>
    /// <param name="b"></param>
    public void ShowOrHideHighSpeed(bool b)
    {
        if (b)
        {
            // Checks activeSelf so that SetActive is only called when the state actually changes.
            if (!ImgDict["imgHighSpeed"].gameObject.activeSelf)
            {
                ImgDict["imgHighSpeed"].gameObject.SetActive(true);
            }
        }
        else
        {
            if (ImgDict["imgHighSpeed"].gameObject.activeSelf)
            {
                ImgDict["imgHighSpeed"].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Set time is show.
    /// </summary>
    /// <param name="b"></param>
    public void ShowTimeOrDisantce(bool b)
    {
        ImgDict["imgTime"].gameObject.SetActive(b);
    }
}
