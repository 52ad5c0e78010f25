/*
 * Singleton holding the state of a race. InitPlayer resets the counters and sets up camera,
 * controls, mirrors and the HUD, and needs lineCarControl set first. GamePlay calls GameUpdate
 * each frame to add up distance, score and high-speed time from the car's speed, push them to the
 * HUD and, in Timer mode, count the clock down. GameOver runs once per race, paying coins and
 * keeping the best score for the map's mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The state of the game and of the race; GamePlay runs its GameUpdate.
/// </summary>
public class GameMgr : Singleton<GameMgr>
{
    public GameState GameState;
    public string garageName = "Garage";
    public bool menuBack;
    public bool isShowSign;
    public bool police;
    public bool over;
    public bool addTime;
    public bool useFull;
    public LineCarControl lineCarControl;
    public SpawnParent spawnParent;
    public int currentCameraParentIndex;
    public int aiNum;
    public float aiSpeed;
    public float distance;
    public int score;
    public int miss;
    public float highSpeedOnce;
    public float highSpeedAll;
    public float time;

    public void InitPlayer()
    {
        // Every race starts from these values.
        over = addTime = useFull = false;
        distance = highSpeedOnce = highSpeedAll = 0;
        score = miss = 0;
        // Timer mode begins with 60 seconds.
        time = 60;
        aiNum = 6;
        aiSpeed = 15;
        ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.SetDefCamera(SetManager.Instance.CameraType);
        ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.SetDefController();
        SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
        CameraContiner.Instance.car = lineCarControl.transform;
        GameInfoViewPresenter info = ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance;
        info.ShowPanel();
        info.ShowTimeOrDisantce(MapManager.Instance.currentMap.type == Map.Type.Timer);
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ShowPanel();
    }

    public void GameUpdate()
    {
        if (over)
            return;
        float speed = lineCarControl.CurrentSpeed;
        // Speed is km/h: dividing by 3.6 gives m/s, times deltaTime gives metres this frame, and
        // dividing by 1000 gives km. At 108 km/h over 0.02 s that is 0.6 m, or 0.0006 km.
        distance += speed / 3.6f * Time.deltaTime / 1000;
        // Score is the distance in whole metres, truncated: 1.2345 km gives 1234.
        score = (int)(distance * 1000);
        GameInfoViewPresenter info = ViewPresenterMono<GameInfoViewPresenter, GameInfoView>.Instance;
        // A run above 100 km/h grows highSpeedOnce; at 100 or below the run is added to
        // highSpeedAll and reset, which also hides the high-speed display.
        if (speed > 100)
        {
            highSpeedOnce += Time.deltaTime;
            info.UpdateHighSpeed(highSpeedOnce);
        }
        else
        {
            highSpeedAll += highSpeedOnce;
            highSpeedOnce = 0;
        }
        info.ShowOrHideHighSpeed(highSpeedOnce > 0);
        info.UpdateCurrentSpeed(speed);
        info.UpdateGear(lineCarControl.gear);
        info.UpdateDistance(distance);
        info.UpdateScore(score);
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.UpdateFull(lineCarControl.full);
        if (MapManager.Instance.currentMap.type == Map.Type.Timer)
        {
            // While addTime is set the clock counts up instead of down.
            time += addTime ? Time.deltaTime : -Time.deltaTime;
            // The shown time is rounded up and never negative: 0.3 s left shows 1.
            info.UpdateTime(Mathf.Max(0, Mathf.CeilToInt(time)));
            // GameOver fires on the first frame time reaches zero or less.
            if (time <= 0)
                GameOver();
        }
    }

    /// <summary>
    /// Ends the race: the car stops, the coins earned are added, the mode's best score kept.
    /// </summary>
    public void GameOver()
    {
        // A second call, for example a crash after the timer ran out, changes nothing.
        if (over)
            return;
        over = true;
        GameState = GameState.OVER;
        lineCarControl.CurrentSpeed = 0;
        // A run still going when the race ends is counted here, since GameUpdate only adds it when
        // speed drops.
        highSpeedAll += highSpeedOnce;
        // Integer division: a score of 1234 pays 123 coins.
        int coins = score / 10;
        PlayerManager.Instance.AddCoins(coins);
        Player player = PlayerManager.Instance.player;
        // Map.Type.No keeps no best score.
        switch (MapManager.Instance.currentMap.type)
        {
            case Map.Type.One:
                player.Score0 = Mathf.Max(player.Score0, score);
                break;
            case Map.Type.Two:
                player.Score1 = Mathf.Max(player.Score1, score);
                break;
            case Map.Type.Timer:
                player.Score2 = Mathf.Max(player.Score2, score);
                break;
        }
        OverViewPresenter overView = ViewPresenterMono<OverViewPresenter, OverView>.Instance;
        overView.UpdateOverInfo(score, coins, overView.Score(), distance, miss, highSpeedAll);
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.HidePanel();
        overView.ShowPanel();
        overView.Show();
    }

    public void StartGame()
    {
        // Reloading the active scene restarts the race.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void CarFull(bool flag)
    {
        lineCarControl.lineCarAudio.p = flag ? 0.3f : 0;
    }

    /// <summary>
    /// Puts the main camera under the player car's mount i (0..2) or GamePlay.CameraFollow3 (3).
    /// </summary>
    public void SetCameraParent(int i)
    {
        Transform cam = Camera.main.transform;
        // Indexes 0 to 2 pick a mount on the car and anything from 3 up picks CameraFollow3.
        // Resetting the local pose puts the camera exactly on that point.
        cam.parent = i < 3 ? lineCarControl.cameraMounts[i] : GamePlay.Instance.CameraFollow3;
        cam.localPosition = Vector3.zero;
        cam.localRotation = Quaternion.identity;
        currentCameraParentIndex = i;
    }

    public void SetCameraParent()
    {
        // Cycles 0, 1, 2, 3 and back to 0.
        SetCameraParent((currentCameraParentIndex + 1) % 4);
    }
}
