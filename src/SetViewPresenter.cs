/// <summary>
/// Opens the settings panel with the sound label taken from SetManager; a Sound event flips the
/// mute setting and relabels it On or Off. After any event, Sound or not, the click sound is asked
/// to play.
/// </summary>
public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    public void ShowSeting()
    {
        ShowPanel();
        ViewComponent.UpdateSound(SetManager.Instance.SoundMute ? "Off" : "On");
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        if (ve == ViewEvent.Sound)
        {
            SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
            ViewComponent.UpdateSound(SetManager.Instance.SoundMute ? "Off" : "On");
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
