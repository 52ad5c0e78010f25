/*
 * Main menu view: Awake adds MenuViewPresenter, the base view gets each click first, and each
 * listed button name sends its ViewEvent with no value.
 */
using UnityEngine;

public class MenuView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<MenuViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
            return true;
        // A name not listed sends nothing but is still reported as handled.
        switch (btn.name)
        {
            case "btnExit":
                Send(ViewEvent.Exit);
                break;
            case "btnMoreGame":
                Send(ViewEvent.MoreGame);
                break;
            case "btnNext":
                Send(ViewEvent.Next);
                break;
            case "btnRate":
                Send(ViewEvent.Rate);
                break;
            case "btnShare":
                Send(ViewEvent.Share);
                break;
            case "btnRank":
                Send(ViewEvent.Rank);
                break;
            case "btnLevel":
                Send(ViewEvent.Level);
                break;
            case "btnSet":
                Send(ViewEvent.Set);
                break;
            case "btnFreeCoins":
                Send(ViewEvent.FreeCoins);
                break;
            case "btnGame1":
                Send(ViewEvent.Game1);
                break;
        }
        return true;
    }
}
