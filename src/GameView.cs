/*
 * Maps the game screen's on-screen controls to view events. Awake adds a GameViewPresenter, and
 * InitPanel gives every button in ButtonDict a press/release listener. Both edges route through
 * BTN, which matches the button's GameObject name and raises OnSendMessage with true on press and
 * false on release. The W, G and A throttle and brake variants all raise the same Throttle or
 * Brake event. UpdateImgFull drives the imgFull fill, and HandButton adds a pause action after the
 * base handling.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : ViewMono
{
    public const string btnSteerLeft = "btnSteerLeft";
    public const string btnSteerRight = "btnSteerRight";
    public const string btnFull = "btnFull";
    public const string btnBrakeW = "btnBrakeW";
    public const string btnThrottleW = "btnThrottleW";
    public const string btnBrakeG = "btnBrakeG";
    public const string btnThrottleG = "btnThrottleG";
    public const string btnThrottleA = "btnThrottleA";
    public const string btnBrakeA = "btnBrakeA";
    public const string btnHorn = "btnHorn";
    public const string btnCamera = "btnCamera";
    Image imgFull;
    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<GameViewPresenter>();
    }

    /// <summary>
    /// Init the panel,such as find or add some component etc.
    /// </summary>
    protected override void InitPanel()
    {
        // ButtonDict and ImgDict are read only after the base initialisation.
        base.InitPanel();
        //Add the listenr
        foreach (var item in ButtonDict.Values)
        {
            EventTriggerListener listener = item.gameObject.AddComponent<EventTriggerListener>();
            listener.onDown = OnDown;
            listener.onUp = OnUp;
        }
        // Kept so UpdateImgFull can set its fill without a lookup each call.
        imgFull = ImgDict["imgFull"];
    }

    /// <summary>
    /// Handle the up and down button.
    /// </summary>
    /// <param name="go"></param>
    /// <param name="b"></param>
    void BTN(GameObject go, bool b)
    {
        switch (go.name)
        {
            case btnSteerLeft:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Left, b);
                break;
            case btnSteerRight:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Right, b);
                break;
            case btnFull:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Full, b);
                break;
            case btnBrakeW:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleW:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeG:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleG:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnThrottleA:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeA:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnHorn:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.Horn, b);
                break;
            case btnCamera:
                if (OnSendMessage != null)
                    OnSendMessage(ViewEvent.CameraChange, b);
                break;
            default:
                break;
        }
    }

    void OnUp(GameObject go)
    {
        BTN(go, false);
    }

    void OnDown(GameObject go)
    {
        BTN(go, true);
    }

    /// <summary>
    /// Update the full image for car full state.
    /// </summary>
    /// <param name="f"></param>
    public void UpdateImgFull(float f)
    {
        // Scales by 0.1, so f = 5 gives a half fill and f = 10 a full one; Image.fillAmount clamps
        // the result to the 0 to 1 range.
        imgFull.fillAmount = f * 0.1f;
    }

    /// <summary>
    /// Handle the button for game,such as pause and camera change.
    /// </summary>
    /// <param name="btn"></param>
    /// <returns></returns>
    protected override bool HandButton(GameObject btn)
    {
        // A button the base handles stops here; otherwise this method returns true for every name,
        // whether or not it matched btnPause.
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnPause":
                OnSendMessage(ViewEvent.Pause, null);
                break;
            default:
                break;
        }
        return true;
    }
}
