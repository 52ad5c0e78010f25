/*
 * Shows the start menu and handles its buttons. The menu opens itself only when GameMgr.menuBack
 * is true, and the garage's ShowPanel sets that flag. Before that, the first call goes straight to
 * the garage instead. Each handled or unhandled event ends with a click sound.
 */
using UnityEngine;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter,MenuView>
{
    /// <summary>
    /// On startup the state is set to HOME and the panel shows itself. With menuBack still false,
    /// this first call sends the player to the garage.
    /// </summary>
    protected override void InitPanel()
    {
        base.InitPanel();
        GameMgr.Instance.GameState = GameState.HOME;
        ShowPanel();
    }

    public override void ShowPanel()
    {
        if (!GameMgr.Instance.menuBack)
        {
            ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.ShowPanel();
        }
        else
        {
            base.ShowPanel();
        }
        // GameStart runs on both branches, including the redirect to the garage.
        GameManager.GameStart();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            // Exiting also opens the share panel.
            case ViewEvent.Exit:
                GameManager.ExitGame();
                ViewPresenterMono<ShareViewPresenter,ShareView>.Instance.ShowPanel();
                break;
            
            case ViewEvent.MoreGame:
                ViewPresenterMono<ShareViewPresenter,ShareView>.Instance.ShowPanelAndMore();
                break;
            
            case ViewEvent.Next:
                ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.ShowPanel();
                break;
            
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;

            case ViewEvent.Share:
                GameManager.ShareOther();
                break;

            case ViewEvent.Rank :
                // Sends the highest of the three per-mode scores to the leaderboard; the Level
                // case below uses the same comparison for achievements.
                int bestscore = PlayerManager.Instance.player.Score0;
                    if (PlayerManager.Instance.player.Score1 > bestscore)
                    bestscore = PlayerManager.Instance.player.Score1;
                if (PlayerManager.Instance.player.Score2 > bestscore)
                    bestscore = PlayerManager.Instance.player.Score2;
                GameManager.ShowLeaderboardsRequested(bestscore, 1);
                break;
            
            case ViewEvent.Level:
                int besrscore = PlayerManager.Instance.player.Score0;
                if (PlayerManager.Instance.player.Score1 > besrscore)
                    besrscore = PlayerManager.Instance.player.Score1;
                if (PlayerManager.Instance.player.Score2 > besrscore)
                    besrscore = PlayerManager.Instance.player.Score2;
                GameManager.ShowAchievementsRequested(besrscore);
                break;
            
            case ViewEvent.Set:
                ViewPresenterMono<SetViewPresenter,SetView>.Instance.ShowSeting();
                break;
            
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
            
            // Opens the store page for a fixed package identifier.
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.car.racer.traffic.crazy");
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
