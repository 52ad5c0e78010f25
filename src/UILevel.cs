/*
 * Fills one menu level entry: UpdateInfo copies a Level's index, name, star count and lock flag
 * into the serialized UI elements. It then hooks the background button so that a click raises
 * OnClickLevel with that level's index.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Level in menu.
/// </summary>
public class UILevel : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.UI.Button btnBg;
    [SerializeField]
    private UnityEngine.UI.Image imgLock;
    [SerializeField]
    private UnityEngine.UI.Image[] imgStars;

    public Action<int> OnClickLevel;
    [SerializeField]
    private UnityEngine.UI.Text txtLevel;
    [SerializeField]
    private UnityEngine.UI.Text txtName;

    public int Star
    {
        set
        {
            foreach (UnityEngine.UI.Image img in imgStars)
            {
                img.gameObject.SetActive(false);
            }
            // Values of zero or less, or above the number of star images, leave every star hidden;
            // with three stars, 2 shows the first two.
            if(value>0 && value<= imgStars.Length)
            for (int i = 0; i < imgStars.Length; i++)
            {
                imgStars[i].gameObject.SetActive(value > i);
            }
        }
    }
    public bool Lock
    {
        set
        {
            this.imgLock.gameObject.SetActive(value);
        }
    }
    public string Name { set { txtName.text = value; } }
    /// <summary>
    /// Values of zero or less leave the previous text unchanged.
    /// </summary>
    public int Level { set { if (value > 0) txtLevel.text = value.ToString(); } }

    public void UpdateInfo(Level lev)
    {
        this.Level = lev.Index;
        this.Name = lev.Name;
        this.Star = lev.Star;
        this.Lock = lev.Lock;
        btnBg.onClick.AddListener(() =>
        {
            // The click is ignored when nothing subscribes to OnClickLevel.
            if (this.OnClickLevel != null)
                OnClickLevel(lev.Index);
        });
    }
}
