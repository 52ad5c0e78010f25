/// <summary>
/// Acts only on Game1, passing a fixed package id to GameManager.OpenDownload; every other event is
/// ignored.
/// </summary>
public class PopularizeViewPresenter : ViewPresenterMono<PopularizeViewPresenter, PopularizeView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        if (ve == ViewEvent.Game1)
            GameManager.OpenDownload("com.car.racer.traffic.crazy");
    }
}
