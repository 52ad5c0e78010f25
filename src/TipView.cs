/// <summary>
/// Tip panel view that adds its presenter on wake-up.
/// </summary>
public class TipView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<TipViewPresenter>();
    }
}
