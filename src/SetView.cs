/*
 * Settings view: Awake adds SetViewPresenter, UpdateSound sets the sound label, and btnSound is
 * turned into a Sound event.
 */
using UnityEngine;

public class SetView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<SetViewPresenter>();
    }

    public void UpdateSound(string text)
    {
        TextDict["txtSound"].text = text;
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
            return true;
        if (btn.name == "btnSound")
            Send(ViewEvent.Sound);
        return true;
    }
}
