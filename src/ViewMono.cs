/*
 * Indexes a panel's buttons, images and texts by object name, inactive children included, and
 * routes every click to HandButton. Subclasses extend HandButton and raise events through Send to
 * whoever subscribed to OnSendMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// Base of every panel: finds its named children and sends its buttons' events to the presenter.
/// </summary>
public class ViewMono : MonoBehaviour
{
    public Action<ViewEvent, object> OnSendMessage;
    public Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();
    public Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();
    public Dictionary<string, Text> TextDict = new Dictionary<string, Text>();

    protected virtual void Awake()
    {
        InitPanel();
    }

    protected virtual void InitPanel()
    {
        foreach (Button btn in GetComponentsInChildren<Button>(true))
        {
            // Names are keys, so when two children share a name the last one found wins.
            ButtonDict[btn.name] = btn;
            GameObject go = btn.gameObject;
            btn.onClick.AddListener(() => HandButton(go));
        }
        foreach (Image img in GetComponentsInChildren<Image>(true))
        {
            ImgDict[img.name] = img;
        }
        foreach (Text txt in GetComponentsInChildren<Text>(true))
        {
            TextDict[txt.name] = txt;
        }
    }

    /// <summary>
    /// Handles the shared close button: hides the panel it stands on.
    /// </summary>
    protected virtual bool HandButton(GameObject btn)
    {
        if (btn.name != "btnClose")
            return false;
        // Hides the close button's parent, so btnClose must sit directly under the panel it
        // closes.
        btn.transform.parent.gameObject.SetActive(false);
        return true;
    }

    protected void Send(ViewEvent ve, object o = null)
    {
        if (OnSendMessage != null)
            OnSendMessage(ve, o);
    }

    protected static int Index(GameObject btn, string prefix)
    {
        // For btnLevel3 with prefix btnLevel this gives 3; a name without the prefix gives -1,
        // while non-numeric text after it makes int.Parse throw.
        return btn.name.StartsWith(prefix) ? int.Parse(btn.name.Substring(prefix.Length)) : -1;
    }
}
