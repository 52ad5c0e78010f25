using UnityEngine;

/// <summary>
/// Base of every presenter: one per view, on the same object, reached through Instance.
/// </summary>
public class ViewPresenterMono<P, V> : MonoBehaviour where P : ViewPresenterMono<P, V> where V : ViewMono
{
    public static P Instance;
    public V ViewComponent;

    protected virtual void Awake()
    {
        Instance = (P)this;
        ViewComponent = GetComponent<V>();
        ViewComponent.OnSendMessage += Execute;
        InitPanel();
    }

    protected virtual void InitPanel()
    {
        HidePanel();
    }

    public virtual void ShowPanel()
    {
        ViewComponent.gameObject.SetActive(true);
    }

    public virtual void HidePanel()
    {
        ViewComponent.gameObject.SetActive(false);
    }

    protected virtual void Execute(ViewEvent ve, object o)
    {
    }
}
