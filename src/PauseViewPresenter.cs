using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter,PauseView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.LoadScene:
                // o true returns to the garage scene; false reloads the current scene.
                LoadScene((bool)o);
                break;

            case ViewEvent.Resume:
                ResumeGame();
                break;
            
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                // The label shows the resulting state: muted reads "Off".
                ViewComponent.UpdateSound(SetManager.Instance.SoundMute?"Off":"On");
                break;
            
            case ViewEvent.Mirrors:
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
                ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors?"On":"Off");
                // The flag is toggled and its label updated before the new value is applied.
                SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
                break;
            
            case ViewEvent.CameraChange:
                // o is a camera index. It is stored in settings even when it is outside 0 to 3.
                int camera = (int)o;
                SetManager.Instance.CameraType = camera;
                SetDefCamera(camera);
                break;
            
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int)o;
                SetDefController();
                break;
            
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.car.racer.traffic.crazy");
                break;
            
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(ViewPresenterMono<OverViewPresenter,OverView>.Instance.Score(), 1);
                break;
            
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(ViewPresenterMono<OverViewPresenter,OverView>.Instance.Score());
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }

    void LoadScene(bool b)
    {
        // Time.timeScale is global and survives scene loads, so it must return to 1 before leaving
        // the frozen pause state.
        Time.timeScale = 1;
        if ( b)
        {
            SceneManager.LoadScene(GameMgr.Instance.garageName);
            GameManager.ExitMenu();
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    void ResumeGame()
    {
        HidePanel();
		ViewPresenterMono<GameViewPresenter,GameView>.Instance.ShowPanel();
        Time.timeScale = 1;
    }

    public void SetDefCamera(int ty)
    {
        switch (ty)
        {
            case 0:
                GameMgr.Instance.SetCameraParent(0);
                break;
            
            case 1:
                GameMgr.Instance.SetCameraParent(1);
                break;
            
            case 2:
                GameMgr.Instance.SetCameraParent(2);
                break;
            
            case 3:
                GameMgr.Instance.SetCameraParent(3);
                break;
            
            default:
                break;
        }
        // Recorded for any value, even one that moved no camera, so ShowPanel can put the dropdown
        // back on it.
        GameMgr.Instance.currentCameraParentIndex = ty;
    }

    public void SetDefController()
    {
        // ControlType 0 is tilt, 1 buttons, 2 wheel. Other values leave the controller unchanged.
        switch (SetManager.Instance.ControlType)
        {
            case 0:
                SetTiltController();
                break;
            
            case 1:
                SetButtonController();
                break;
            
            case 2:
                SetWheelController();
                break;
        }
    }

    void SetMirrorsAndSound()
    {
        ViewComponent.UpdateSound(SetManager.Instance.SoundMute?"Off":"On");
        ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors?"On":"Off");
    }

    void SetController(int ty)
    {
        InputSystem.inputSystem.SwitchController(ty);
    }
    
    void SetTiltController()
    {
        // Tilt turns wheelControl off; buttons and wheel both turn it on. SwitchController
        // receives the same 0, 1, 2 ids as ControlType.
        GameMgr.Instance.lineCarControl.wheelControl = false;
        SetController(0);
    }

    void SetWheelController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(2);
    }
    
    void SetButtonController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(1);
    }

    public override void ShowPanel()
    {
        GameManager.GamePause();
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PAUSE;
        // Freezes the race while paused. Resume and LoadScene set it back to 1.
        Time.timeScale = 0;
        // Applies the stored controller and syncs labels and dropdowns with settings each time the
        // pause panel opens.
        SetDefController();
        SetMirrorsAndSound();
        ViewComponent.UpdatePauseInfo(GameMgr.Instance.score, GameMgr.Instance.distance, GameMgr.Instance.miss, GameMgr.Instance.highSpeedAll);
        ViewComponent.dropCamera.value = GameMgr.Instance.currentCameraParentIndex;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
    }
}
