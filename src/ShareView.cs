/*
 * Share panel view: adds its presenter on wake-up, shows or hides imgMore, and turns btnShare and
 * btnGame1 clicks into events for that presenter.
 */
using UnityEngine;

public class ShareView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        // The presenter subscribes to this view's events in its own Awake, after base.Awake has
        // filled the dictionaries.
        this.gameObject.AddComponent<ShareViewPresenter>();
    }

    public void ShowMore(bool b)
    {
        ImgDict["imgMore"].gameObject.SetActive(b);
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnShare":
                Send(ViewEvent.Share);
                break;
            case "btnGame1":
                Send(ViewEvent.Game1);
                break;
        }
        return true;
    }
}
