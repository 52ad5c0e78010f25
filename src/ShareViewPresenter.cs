/// <summary>
/// Presenter for the share panel. ShowPanel opens it with imgMore hidden, while ShowPanelAndMore
/// calls the base directly so imgMore shows. Share and Game1 events go to GameManager.
/// </summary>
public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    public override void ShowPanel()
    {
        base.ShowPanel();
        ViewComponent.ShowMore(false);
    }

    public void ShowPanelAndMore()
    {
        base.ShowPanel();
        ViewComponent.ShowMore(true);
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.car.racer.traffic.crazy");
                break;
        }
    }
}
