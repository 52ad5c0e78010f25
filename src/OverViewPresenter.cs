/*
 * Handles the post-race results screen: restart, free coins, leaderboard and achievements, rate,
 * share and another game. The best score is chosen by the current map's mode. The presenter
 * forwards race results to OverView and reveals them with Show. Unlike the menu and garage
 * presenters, it plays no click sound.
 */
using UnityEngine;

public class OverViewPresenter : ViewPresenterMono<OverViewPresenter,OverView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Restart:
                GameMgr.Instance.StartGame();
                break;
            
            case ViewEvent.FreeCoins: 
                WatchVideo();
                break;
            
            case ViewEvent.Rank :
                GameManager.ShowLeaderboardsRequested(Score(), 1);
                break;
            
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(Score());
                break;
                
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.car.racer.traffic.crazy");
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
			default:
				break;
        }
    }

    public void WatchVideo()
    {
        GameManager.GetFreeCoint();
    }

    /// <summary>
    /// Passes the race results unchanged to the view; Show must be called separately to display
    /// them.
    /// </summary>
    public void UpdateOverInfo(int score, int coins,int hightScore, float dis, float miss ,float highspeed)
    {
        ViewComponent.UpdateOverInfo(score, coins, hightScore, dis, miss, highspeed);
    }

    public void Show()
    {
        ViewComponent.ShowResult();
    }
    
    /// <summary>
    /// Maps the current mode to its stored best score: One to Score0, Two to Score1 and Timer to
    /// Score2. Any other mode, such as No, returns -1, and that value is passed on unchanged to the
    /// leaderboard and achievement calls.
    /// </summary>
    public int Score()
    {
        int bestscore = -1;
        switch (MapManager.Instance.currentMap.type)
        {
            case Map.Type.One:
                bestscore = PlayerManager.Instance.player.Score0;
                break;
            case Map.Type.Two:
                bestscore = PlayerManager.Instance.player.Score1;
                break;
            case Map.Type.Timer:
                bestscore = PlayerManager.Instance.player.Score2;
                break;
            default:
                break;
        }
        return bestscore;
    }
}
