/*
 * Game-over view: it fills the result texts, reveals the hidden result panel and turns button
 * clicks into ViewEvent messages.
 */
using UnityEngine;

public class OverView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        // The presenter's Awake in ViewPresenterMono gets this view, subscribes Execute to
        // OnSendMessage and calls InitPanel, which in the base hides the view.
        this.gameObject.AddComponent<OverViewPresenter>();
    }

    public void UpdateOverInfo(int score, int coins, int highScore, float distance, float miss, float highSpeed)
    {
        TextDict["txtScore"].text = score.ToString();
        TextDict["txtCoin"].text = coins.ToString();
        TextDict["txtHighScore"].text = highScore.ToString();
        // Distance keeps 2 decimals and top speed 1, so 12.3456 shows as 12.35; score, coins and
        // misses print as given.
        TextDict["txtDistance"].text = System.Math.Round(distance, 2).ToString();
        TextDict["txtMiss"].text = miss.ToString();
        TextDict["txtHighSpeed"].text = System.Math.Round(highSpeed, 1).ToString();
    }

    /// <summary>
    /// Shows the results.
    /// </summary>
    public void ShowResult()
    {
        ImgDict["imgResult"].gameObject.SetActive(true);
    }

    protected override bool HandButton(GameObject btn)
    {
        // A button the base handles stops here; every other click returns true, even for names not
        // listed below.
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnRestart":
                Send(ViewEvent.Restart);
                break;
            case "btnFreeCoins":
                Send(ViewEvent.FreeCoins);
                break;
            case "btnRank":
                Send(ViewEvent.Rank);
                break;
            case "btnAchievement":
                Send(ViewEvent.Achievement);
                break;
            case "btnGame1":
                Send(ViewEvent.Game1);
                break;
            case "btnRate":
                Send(ViewEvent.Rate);
                break;
            case "btnShare":
                Send(ViewEvent.Share);
                break;
        }
        return true;
    }
}
