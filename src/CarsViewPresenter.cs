/*
 * Drives the car garage screen, where the player browses cars, buys them, upgrades four stats,
 * repaints the body and claims a daily sign-in reward. Every action arrives through Execute as a
 * ViewEvent with an optional payload and ends with a click sound. Car data lives in
 * CarManager.Instance.currentCar, and money and tickets live in PlayerManager.Instance.player, so
 * each change to these is followed by a call that pushes the new value to CarsView. The playShare
 * reference is replaced every time a car is shown, and the colour methods depend on it being set
 * first.
 */
using UnityEngine;
using System;

public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter,CarsView>
{
    /// <summary>
    /// Component on the car model currently on display; it is assigned in ShowCar and used to reach
    /// the body material, so colour events only work after a car has been shown.
    /// </summary>
    PlayShare playShare;
    public int carid;
    protected override void InitPanel()
    {
        base.InitPanel();
    }

    /// <summary>
    /// Runs each time the garage opens: it sets the game state, draws the current car, coins and
    /// tickets, and starts background music only when the music source is not already playing, so
    /// reopening the screen does not restart the track.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.CARSSELECT;
        ShowCurrCar();
        UpdateCoin();
        UpdateTickets();
        SoundManager soundManager = SoundManager.Instance;
        if (soundManager != null && !soundManager.musicAudioCSource.isPlaying)
        {
            soundManager.PlayBGM("music_muscle");
        }
        // Setting menuBack makes MenuViewPresenter.ShowPanel show the menu itself from now on,
        // instead of sending the player back here.
        GameMgr.Instance.menuBack = true;
        // The isShowSign flag is set inside ShowSign, so the sign-in popup appears only on the
        // first garage visit while that flag stays false.
        if (!GameMgr.Instance.isShowSign)
            ShowSign();
    }

    /// <summary>
    /// The payload o is cast according to the event: a Color for ChangeColor, and an int for
    /// Upgrade (stat index) and Sign (reward day). A payload of any other type throws an
    /// InvalidCastException.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Back:
                HidePanel();
                ViewPresenterMono<MenuViewPresenter,MenuView>.Instance.ShowPanel();
                break;

            case ViewEvent.Next:
                ViewPresenterMono <MapViewPresenter,MapView>.Instance.ShowPanel();
                ViewPresenterMono<MapViewPresenter,MapView>.Instance.ShowScene();
                ViewPresenterMono<PopularizeViewPresenter,PopularizeView>.Instance.ShowPanel();
                break;

            case ViewEvent.PreCar:
                ShowPreCar();
                break;

            case ViewEvent.NextCar:
                ShowNextCar();
                break;
            
            case ViewEvent.BuyCar:
                BuyCar();
                break;
            
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
            
            // Puts the saved colour back on the model, which discards any preview made with
            // ChangeColor.
            case ViewEvent.ColorRest:
                ShowCarColor();
                break;
            
            case ViewEvent.ShowColor:
                ShowColorPanel();
                break;
            
            // Only a preview: the material and currentColor change, but nothing is charged or
            // saved until ApplyColor runs.
            case ViewEvent.ChangeColor:
                Color c = (Color)o;
                playShare.bodyMaterial.SetColor("_DiffuseColor", c);
                CarManager.Instance.currentColor = c;
                break;

            case ViewEvent.ApplyColor:
                ApplyColor();
                break;
           
            case ViewEvent.Upgrade: 
                Upgrade((int)o);
                break;
            
            case ViewEvent.Bonus:
                BonusStart();
                break;

            case ViewEvent.Rate:
                GameManager.RateGame();
                break;

            case ViewEvent.Share:
                GameManager.ShareOther();
                break;

            // Sends the highest of the three per-mode scores; for example, scores 120, 340 and 90
            // send 340.
            case ViewEvent.Rank:
                int bestscore = PlayerManager.Instance.player.Score0;
                    if (PlayerManager.Instance.player.Score1 > bestscore)
                    bestscore = PlayerManager.Instance.player.Score1;
                if (PlayerManager.Instance.player.Score2 > bestscore)
                    bestscore = PlayerManager.Instance.player.Score2;
                GameManager.ShowLeaderboardsRequested(bestscore, 1);
                break;
            
            case ViewEvent.Level:
                int besrscore = PlayerManager.Instance.player.Score0;
                if (PlayerManager.Instance.player.Score1 > besrscore)
                    besrscore = PlayerManager.Instance.player.Score1;
                if (PlayerManager.Instance.player.Score2 > besrscore)
                    besrscore = PlayerManager.Instance.player.Score2;
                GameManager.ShowAchievementsRequested(besrscore);
                break;

            case ViewEvent.Set:
                ViewPresenterMono<SetViewPresenter,SetView>.Instance.ShowSeting();
                break;
            
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.car.racer.traffic.crazy");
                break;
            
            case ViewEvent.Sign:
                GetSignAward((int)o);
                break;
        }
        // Runs after every event, including event values that no case handles.
        SoundManager.Instance.PlayAudio("click");
    }

    /// <summary>
    /// Also copies the car's saved colour into currentColor, so a later ApplyColor without any
    /// preview saves the colour the car already has.
    /// </summary>
    public void ShowCurrCar()
    {
        ShowCar(CarManager.Instance.currentCar.id, CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    private void ShowNextCar()
    {
        // C# evaluates arguments from left to right, so GetNextCar runs before currentCar is read,
        // and the info panel shows whatever currentCar is once that call returns.
        ShowCar(CarManager.Instance.GetNextCar().id, CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }
    
    private void ShowPreCar()
    {
        ShowCar(CarManager.Instance.GetPreCar().id, CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    /// <summary>
    /// The order matters: the view must swap models before CurrCarObj is read, and playShare must
    /// be set before ShowCarColor uses its material.
    /// </summary>
    private void ShowCar(int id, Car carInfo)
    {
        ViewComponent.ShowCar(id);
        playShare = ViewComponent.CurrCarObj.GetComponent<PlayShare>();
        ShowCarColor();
        ViewComponent.UpdateInfo(carInfo);
    }

    public void ShowCarColor()
    {
        playShare.bodyMaterial.SetColor("_DiffuseColor", CarManager.Instance.currentCar.color);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    public void UpdateCoin()
    {
        ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
    }

    public void UpdateTickets()
    {
        ViewComponent.UpdatePlayerTickets(PlayerManager.Instance.player.Tickets);
    }

    private void UpdateCurrLock()
    {
        ViewComponent.Lock = CarManager.Instance.currentCar.Locked;
    }
    
    /// <summary>
    /// Checks the balance against the price, then unlocks the car and subtracts the price from
    /// Coins directly. With 900 coins and a price of 1000, only the "NOT Enough Coins" tip is
    /// shown.
    /// </summary>
    private void BuyCar()
    {
        if (PlayerManager.Instance.player.Coins < CarManager.Instance.currentCar.price)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
            return;
        }
        CarManager.Instance.currentCar.Locked = false;
        UpdateCurrLock();
        PlayerManager.Instance.player.Coins -= CarManager.Instance.currentCar.price;
        UpdateCoin();
        ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Unlock Success");
    }

    /// <summary>
    /// Colour editing is refused for locked cars; otherwise the view's colour button handler is
    /// called.
    /// </summary>
    private void ShowColorPanel()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }
        ViewComponent.OnBtnShowColor();
    }

    /// <summary>
    /// The index picks the stat: 0 speed, 1 brake, 2 fuel, 3 acceleration. Any other value does
    /// nothing, but the click sound still plays in Execute.
    /// </summary>
    private void Upgrade(int i)
    {
        switch (i)
        {
            case 0:
                UpSpeed();
                break;

            case 1:
                UpBrake();
                break;
            
            case 2:
                UpFuel();
                break;
            
            case 3:
                UpAcc();
                break;
            
            default:
                break;
        }
    }
    
    /// <summary>
    /// The four upgrade methods follow the same steps: refuse locked cars, stop at level 3, then
    /// charge the cost for the current level through GetCoins. Levels 0, 1 and 2 index the cost
    /// table, so a car at level 1 pays GameData.maxspeed[1] and moves to level 2.
    /// </summary>
    private void UpSpeed()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }

        if (CarManager.Instance.currentCar.SpeedLevel == 3)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        // GetCoins reports whether the charge succeeded; the level and the coin label change only
        // when it returns true.
        if (PlayerManager.Instance.GetCoins(GameData.maxspeed[CarManager.Instance.currentCar.SpeedLevel]))
        {
            CarManager.Instance.currentCar.SpeedLevel ++;
            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
    }

    private void UpBrake()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }

        if (CarManager.Instance.currentCar.BrakeLevel == 3)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.brake[CarManager.Instance.currentCar.BrakeLevel]))
        {
            CarManager.Instance.currentCar.BrakeLevel++;
            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
    }

    private void UpFuel()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }

        if (CarManager.Instance.currentCar.FuelLevel == 3)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.fuel[CarManager.Instance.currentCar.FuelLevel]))
        {
            CarManager.Instance.currentCar.FuelLevel++;
            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
    }

    private void UpAcc()
    {
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }

        if (CarManager.Instance.currentCar.AccLevel == 3)
        {
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.acc[CarManager.Instance.currentCar.AccLevel]))
        {
            CarManager.Instance.currentCar.AccLevel++;
            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Upgrade Success");
        }
        else
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
    }

    /// <summary>
    /// A flat 500 coins commits the previewed colour: it is saved in PreviewLabs.PlayerPrefs under
    /// the car's name and stored on the car object, and the view's colour button handler is called
    /// again.
    /// </summary>
    public void ApplyColor()
    {
        if (PlayerManager.Instance.GetCoins(500))
        {
            PreviewLabs.PlayerPrefs.SetColor(CarManager.Instance.currentCar.name, CarManager.Instance.currentColor);
            UpdateCoin();
            CarManager.Instance.currentCar.color = CarManager.Instance.currentColor;
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("Success");
            ViewComponent.OnBtnShowColor();
        }
        else
            ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
    }

    /// <summary>
    /// A bonus game starts only when the bonus component reports it is ready and one ticket can be
    /// taken; the ticket label is then refreshed.
    /// </summary>
    public void BonusStart()
    {
        if (ViewComponent.bonus.IsOK && PlayerManager.Instance.GetTickets(1))
        {
            if (ViewComponent.bonus.IsOK)
            {
                ViewComponent.bonus.StartBonusGame();
                UpdateTickets();
            }
        }
    }

    public void BonusBack()
    {
        if (PlayerManager.Instance.GetTickets(1))
        {
            if (ViewComponent.bonus.IsOK)
            {
                
            }
        }
    }
    //SIGN
    
    public void UpdateSignTime()
    {
        System.DateTime time = System.DateTime.Now;
        PlayerManager.Instance.player.Year = time.Year;
        PlayerManager.Instance.player.Month = time.Month;
        PlayerManager.Instance.player.Day = time.Day;
        PlayerManager.Instance.player.Hour = time.Hour;
        PlayerManager.Instance.player.Minute = time.Minute;
        PlayerManager.Instance.player.Second = time.Second;
    }

    /// <summary>
    /// Advances SignDay and stamps the time before rewards are given, so the popup is redrawn with
    /// CheckTime false. Now equals the stamp just saved, so no year, month or day is later.
    /// </summary>
    public void GetSignAward(int day)
    {
        PlayerManager.Instance.player.SignDay ++;
        UpdateSignTime();
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(), System.DateTime.Now);
        // Rewards by day index 0 to 6: tickets on days 0 to 3, coins on days 1 to 6, with day 6
        // giving 10000 coins. Any other index gives nothing, but SignDay still advances.
        switch (day)
        {
            case 0:
                PlayerManager.Instance.AddTickets(1);
                break;
            
            case 1:
                PlayerManager.Instance.AddTickets(1);
                PlayerManager.Instance.AddCoins(2000);
                ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.UpdateCoin();
                break;
            
            case 2:
                PlayerManager.Instance.AddTickets(1);
                PlayerManager.Instance.AddCoins(5000);
                ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.UpdateCoin();
                break;
            
            case 3:
                PlayerManager.Instance.AddTickets(2);
                PlayerManager.Instance.AddCoins(7000);
                ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.UpdateCoin();
                break;
            
            case 4:
                PlayerManager.Instance.AddCoins(2000);
                ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.UpdateCoin();
                break;
            
            case 5:
                PlayerManager.Instance.AddCoins(5000);
                ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.UpdateCoin();
                break;
            
            case 6:
                PlayerManager.Instance.AddCoins(10000);
                ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.UpdateCoin();
                break;
        }
        // Runs for every day index, covering the days that add tickets without refreshing any
        // label inside their case.
        UpdateTickets();
    }

    /// <summary>
    /// Rebuilds the last sign-in moment from the stored fields. They must form a valid date,
    /// because the DateTime constructor throws when, for example, Year is 0 or Month is 0.
    /// </summary>
    public void ShowSign()
    {
        GameMgr.Instance.isShowSign = true;
        System.DateTime timeOld = new System.DateTime(PlayerManager.Instance.player.Year,
                                                        PlayerManager.Instance.player.Month,
                                                        PlayerManager.Instance.player.Day,
                                                        PlayerManager.Instance.player.Hour,
                                                        PlayerManager.Instance.player.Minute,
                                                        PlayerManager.Instance.player.Second);
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(), timeOld);
        // Starts the view's coroutine on this MonoBehaviour, so the coroutine runs only while this
        // object is active.
        StartCoroutine(ViewComponent.UpdateSignTime());
    }

    /// <summary>
    /// Returns true once a later year or month has begun, or, within the same month, once more than
    /// 24 hours have passed. For example, a stamp on day 5 at 20:10:00 and now on day 6 at 21:00
    /// gives a = 1*24 - 20 = 4 and b = 21; the sum 25 is over 24, so the result is true.
    /// </summary>
    public bool CheckTime()
    {
        System.DateTime time = System.DateTime.Now;
        if (time.Year > PlayerManager.Instance.player.Year)
            return true;
        if (time.Month > PlayerManager.Instance.player.Month)
            return true;
        if (time.Day > PlayerManager.Instance.player.Day)
        {
            int a = (time.Day - PlayerManager.Instance.player.Day) * 24 - PlayerManager.Instance.player.Hour;
            int b = time.Hour;
            if (a + b > 24)
                return true;
            // When the hour count is exactly 24, the minutes and then the seconds decide. At
            // 20:10:00 on day 6 the result is still false, because the minutes are equal and the
            // seconds are not later.
            if (a + b == 24)
            {
                if (time.Minute > PlayerManager.Instance.player.Minute)
                    return true;
                if (time.Minute == PlayerManager.Instance.player.Minute && time.Second > PlayerManager.Instance.player.Second)
                    return true;
            }
        }
        return false;
    }
}
