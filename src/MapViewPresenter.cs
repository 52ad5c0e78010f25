/*
 * Drives map and mode selection between the garage and a race. Map data comes from
 * MapManager.Instance.mapList, and the current choice is held in currentMap. Unlocking a map
 * charges coins and makes that map current. Picking a mode writes currentMap.type and can set
 * GameMgr.police. Loading a scene uses the current map's Id. Events arrive through Execute with an
 * int payload for the map or mode index.
 */
using UnityEngine;

public class MapViewPresenter : ViewPresenterMono<MapViewPresenter,MapView>
{
    MapView mapView;

    /// <summary>
    /// Caches the view after base.Awake has run, so every method here relies on Awake finishing
    /// before any event or ShowPanel call.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mapView = ViewComponent;
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Next:
                ShowType();
                break;
            case ViewEvent.LoadScene:
                // Mode One turns on police again here, because ShowPanel clears the flag each time
                // the panel opens.
                if (MapManager.Instance.currentMap.type == Map.Type.One)
                {
                   GameMgr.Instance.police = true; 
                }
                // The scene name is "Play" followed by the map's Id, so a map with Id 2 loads
                // "Play2".
                UnityEngine.SceneManagement.SceneManager.LoadScene("Play"+MapManager.Instance.currentMap.Id);
                GameManager.LoadGame();
                break;

            case ViewEvent.Back:
                HidePanel();
                ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.ShowPanel();
                break;

            case ViewEvent.SelectedMap:
                SelectedMap((int)o);
                break;

            case ViewEvent.SelectedType:
                SelectedType((int)o);
                break;
            
            case ViewEvent.Locked:
                UnLockedMap((int)o);
                break;
            
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
        }
    }

    /// <summary>
    /// On a successful charge the map becomes current and is unlocked. The view's lock image and
    /// coin label are then refreshed for that index.
    /// </summary>
    private void UnLockedMap(int i)
    {
        if (PlayerManager.Instance.GetCoins(MapManager.Instance.mapList[i].Price))
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            MapManager.Instance.currentMap.Locked = false;
            mapView.UpdateImgLocked(i, MapManager.Instance.mapList[i].Locked);
            mapView.UpdatePlayCoins(PlayerManager.Instance.player.Coins);
        }
        else
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
    }
    
    /// <summary>
    /// A locked map is refused with a tip, and currentMap keeps its earlier value.
    /// </summary>
    private void SelectedMap(int i)
    {
        if (MapManager.Instance.mapList[i].Locked)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("UnLocked");
            return; 
        }
        MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
        mapView.SetMapBgPos(i);
    }
    
    /// <summary>
    /// The view moves its mode highlight for any index, but currentMap.type changes only for 0 to
    /// 3.
    /// </summary>
    private void SelectedType(int i)
    {
        mapView.SetMapBg2Pos(i);
        switch (i)
        {
            case 0:
                MapManager.Instance.currentMap.type = Map.Type.One;
                    GameMgr.Instance.police = true;
                break;
            case 1:
                MapManager.Instance.currentMap.type = Map.Type.Two;
                break;
            case 2:
                MapManager.Instance.currentMap.type = Map.Type.Timer;
                break;
            case 3:
                MapManager.Instance.currentMap.type = Map.Type.No;
                break;
            default:
                break;
        }
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        mapView.UpdatePlayCoins(PlayerManager.Instance.player.Coins);
        
        // Clears police on every opening; only mode One, or loading a mode One map, sets it again.
        GameMgr.Instance.police = false;
    }

    /// <summary>
    /// Refreshes the lock image and price for each map in mapList, by index, before showing the map
    /// picker.
    /// </summary>
    public void ShowScene()
    {
        mapView.UpdatePlayCoins(PlayerManager.Instance.player.Coins);
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            mapView.UpdateImgLocked(i, MapManager.Instance.mapList[i].Locked);
            mapView.UpdateTextPrice(i, MapManager.Instance.mapList[i].Price);
        }
        
        mapView.ShowImgScene();
    }

    public void ShowType()
    {
        mapView.UpdateTextScore(0,PlayerManager.Instance.player.Score0);
        mapView.UpdateTextScore(1,PlayerManager.Instance.player.Score1);
        mapView.UpdateTextScore(2,PlayerManager.Instance.player.Score2);

        mapView.ShowImgType();
    }

    public void UpdateCoins()
    {
        mapView.UpdatePlayCoins(PlayerManager.Instance.player.Coins);
    }
}
