/// <summary>
/// Opens the tip panel and writes the given text into txtTip.
/// </summary>
public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    public void UpdateTipMessage(string text)
    {
        ShowPanel();
        ViewComponent.TextDict["txtTip"].text = text;
    }
}
