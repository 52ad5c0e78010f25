/*
 * Map and mode selection view. Awake adds MapViewPresenter; the setters write to UI elements whose
 * names carry an index, such as txtPrice0 or imgLocked2, so each index used needs a matching
 * element. ShowImgScene and ShowImgType switch between the two pages, and SetMapBgPos and
 * SetMapBg2Pos move a highlight onto the chosen button. Clicks become ViewEvents, the indexed ones
 * carrying their index.
 */
using UnityEngine;

/// <summary>
/// The map page (maps, their locks and prices) and the mode page (modes and best scores).
/// </summary>
public class MapView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<MapViewPresenter>();
    }

    public void UpdatePlayCoins(int coins)
    {
        TextDict["txtCoin"].text = coins.ToString();
    }

    public void UpdateImgLocked(int i, bool locked)
    {
        ImgDict["imgLocked" + i].gameObject.SetActive(locked);
    }

    public void UpdateTextPrice(int i, int price)
    {
        TextDict["txtPrice" + i].text = price.ToString();
    }

    public void UpdateTextScore(int i, int score)
    {
        TextDict["txtScore" + i].text = score.ToString();
    }

    /// <summary>
    /// Exactly one of the two pages is shown after either call.
    /// </summary>
    public void ShowImgScene()
    {
        ImgDict["imgScene"].gameObject.SetActive(true);
        ImgDict["imgType"].gameObject.SetActive(false);
    }

    public void ShowImgType()
    {
        ImgDict["imgScene"].gameObject.SetActive(false);
        ImgDict["imgType"].gameObject.SetActive(true);
    }

    public void SetMapBgPos(int i)
    {
        // Copying the button's world position places the highlight right on the chosen map button.
        ImgDict["imgMapBg"].transform.position = ButtonDict["btnSelectedMap" + i].transform.position;
    }

    public void SetMapBg2Pos(int i)
    {
        ImgDict["imgMapBg2"].transform.position = ButtonDict["btnSelectedType" + i].transform.position;
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnNext":
                Send(ViewEvent.Next);
                break;
            case "btnLoadScene":
                Send(ViewEvent.LoadScene);
                break;
            case "btnBack":
                Send(ViewEvent.Back);
                break;
            case "btnFreeCoins":
                Send(ViewEvent.FreeCoins);
                break;
            default:
                // The prefixes are tried in order and the first non-negative Index decides the
                // event.
                if (Index(btn, "btnSelectedMap") >= 0)
                    Send(ViewEvent.SelectedMap, Index(btn, "btnSelectedMap"));
                else if (Index(btn, "btnSelectedType") >= 0)
                    Send(ViewEvent.SelectedType, Index(btn, "btnSelectedType"));
                else if (Index(btn, "btnLocked") >= 0)
                    Send(ViewEvent.Locked, Index(btn, "btnLocked"));
                break;
        }
        // Every button counts as handled, even one that sends nothing.
        return true;
    }
}
