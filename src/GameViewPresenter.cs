/*
 * Turns the driving screen's button events into game input: steering and pedal flags go to
 * InputSystem.inputSystem, and other events go to GameMgr (boost, camera) or to SoundManager. Most
 * payloads are read with bool.Parse(o.ToString()), so both a boxed bool and the strings "True" and
 * "False" work. CameraChange instead needs a boxed bool. Showing the panel switches the game state
 * to PLAY.
 */
using UnityEngine;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter,GameView> {

    protected override void Execute (ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Left:
                // The flag is true while the button is held and false when it is released; this
                // presumes the view sends both states.
                UseLeftController(bool.Parse(o.ToString()));
                break;

            case ViewEvent.Right:
                UseRightController(bool.Parse(o.ToString()));
                break;
            
            case ViewEvent.Brake:
                SetBrakeState(bool.Parse(o.ToString()));
                break;
            
            case ViewEvent.Throttle:
                SetThrottle(bool.Parse(o.ToString()));
                break;
            
            // Only Pause and CameraChange play the click sound; the driving controls stay silent.
            case ViewEvent.Pause:
                HidePanel();
                ViewPresenterMono<PauseViewPresenter,PauseView>.Instance.ShowPanel();
                SoundManager.Instance.PlayAudio("click");
                break;
            
            case ViewEvent.Full:
                UseFull(bool.Parse(o.ToString()));
                break;
            
            case ViewEvent.Horn:
                if (bool.Parse(o.ToString()))
                    SoundManager.Instance.PlayAudio("Car_Horn2");
                break;
            
            case ViewEvent.CameraChange:
                // A direct cast, unlike the other cases: a string payload here throws an
                // InvalidCastException.
                if ((bool)o)
                {
                    GameMgr.Instance.SetCameraParent();
                }
                SoundManager.Instance.PlayAudio("click");
                break;
        }
    }

    /// <summary>
    /// The flag is stored on GameMgr and also passed to CarFull, so the stored flag and the car's
    /// state are set together.
    /// </summary>
    void UseFull(bool flag)
    {
        GameMgr.Instance.useFull =  flag;
        GameMgr.Instance.CarFull(flag);
    }

    void UseRightController(bool flag)
    {
        InputSystem.inputSystem.right = flag;
    }

    void UseLeftController(bool flag)
    {
        InputSystem.inputSystem.left = flag;
    }
    
    public void SetBrakeState(bool flag)
    {
        InputSystem.inputSystem.Brake(flag);
    }
    
    public void SetThrottle(bool flag)
    {
        InputSystem.inputSystem.Accel(flag);
    }
    
    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PLAY;
        // Resets the time scale to 1 each time the panel opens, whatever value it had before.
        Time.timeScale = 1;
    }
    
    /// <summary>
    /// Forwards a gauge value to the view, which fills an image with it.
    /// </summary>
    public void UpdateFull(float f)
    {
        ViewComponent.UpdateImgFull(f);
    }
}
