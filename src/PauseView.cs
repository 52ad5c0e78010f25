/*
 * Pause menu view. Awake adds PauseViewPresenter; InitPanel finds the two dropdowns, including
 * inactive ones, and turns a change in either into CameraChange or ControlChange carrying the new
 * index. The text setters show sound, mirrors and the race so far. Garage and restart both send
 * LoadScene, with true for the garage and false for restart.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseView : ViewMono
{
    public Dropdown dropCamera;
    public Dropdown dropControl;

    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<PauseViewPresenter>();
    }

    protected override void InitPanel()
    {
        base.InitPanel();
        // Any dropdown not named dropCamera is taken as dropControl, so with a third dropdown the
        // last one found wins. Without both dropdowns, AddListener below is called on null.
        foreach (Dropdown drop in GetComponentsInChildren<Dropdown>(true))
        {
            if (drop.name == "dropCamera")
                dropCamera = drop;
            else
                dropControl = drop;
        }
        dropCamera.onValueChanged.AddListener(v => Send(ViewEvent.CameraChange, v));
        dropControl.onValueChanged.AddListener(v => Send(ViewEvent.ControlChange, v));
    }

    public void UpdateSound(string text)
    {
        TextDict["txtSound"].text = text;
    }

    public void UpdateMirrors(string text)
    {
        TextDict["txtMirrors"].text = text;
    }

    public void UpdatePauseInfo(int score, float distance, float miss, float highSpeed)
    {
        TextDict["txtScore"].text = score.ToString();
        // Distance is shown to two decimals and high-speed time to one.
        TextDict["txtDistance"].text = System.Math.Round(distance, 2).ToString();
        TextDict["txtMiss"].text = miss.ToString();
        TextDict["txtHighSpeed"].text = System.Math.Round(highSpeed, 1).ToString();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnResume":
                Send(ViewEvent.Resume);
                break;
            case "btnSound":
                Send(ViewEvent.Sound);
                break;
            case "btnMirrors":
                Send(ViewEvent.Mirrors);
                break;
            case "btnGarage":
                Send(ViewEvent.LoadScene, true);
                break;
            case "btnRestart":
                Send(ViewEvent.LoadScene, false);
                break;
            case "btnGame1":
                Send(ViewEvent.Game1);
                break;
            case "btnRank":
                Send(ViewEvent.Rank);
                break;
            case "btnLevel":
                Send(ViewEvent.Level);
                break;
        }
        return true;
    }
}
