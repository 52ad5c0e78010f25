/*
 * Promotion view: Awake adds PopularizeViewPresenter; btnGame1 sends Game1, and any other click
 * does nothing but still counts as handled.
 */
using UnityEngine;

public class PopularizeView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<PopularizeViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
            return true;
        if (btn.name == "btnGame1")
            Send(ViewEvent.Game1);
        return true;
    }
}
