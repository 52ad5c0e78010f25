/*
 * Garage view that shows one car model at a time, fills the info texts and lock controls from a
 * Car, and runs the seven-slot sign panel with a per-second countdown coroutine. Clicks become
 * ViewEvents sent to the CarsViewPresenter added in Awake, except the bonus open and back buttons,
 * which act on the Bonus component directly. InitPanel fills models and bonus, so it must run
 * before ShowCar.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

/// <summary>
/// The garage: the car models, their info, upgrades, paint, the bonus spin and the daily sign.
/// </summary>
public class CarsView : ViewMono
{
    public GameObject CurrCarObj;
    public Bonus bonus;
    private PlayShare[] models;
    private DateTime signTime;

    protected override void Awake()
    {
        base.Awake();
        this.gameObject.AddComponent<CarsViewPresenter>();
    }

    protected override void InitPanel()
    {
        base.InitPanel();
        // Inactive models are included because ShowCar keeps all but one hidden; their child order
        // decides which index stands for which car id.
        models = GetComponentsInChildren<PlayShare>(true);
        // The first Bonus found is used even while it is inactive; with no Bonus child, indexing
        // the empty array throws.
        bonus = GetComponentsInChildren<Bonus>(true)[0];
    }

    public void ShowCar(int id)
    {
        for (int i = 0; i < models.Length; i++)
        {
            // Only the model at index id stays active; an id past the end throws at the next line.
            models[i].gameObject.SetActive(i == id);
        }
        CurrCarObj = models[id].gameObject;
    }

    public void UpdateInfo(Car car)
    {
        TextDict["txtName"].text = car.name;
        TextDict["txtPrice"].text = car.price.ToString();
        TextDict["txtSpeed"].text = car.SpeedLevel.ToString();
        TextDict["txtBrake"].text = car.BrakeLevel.ToString();
        TextDict["txtFuel"].text = car.FuelLevel.ToString();
        TextDict["txtAcc"].text = car.AccLevel.ToString();
        Lock = car.Locked;
    }

    public void UpdatePlayerCoin(int coins)
    {
        TextDict["txtCoin"].text = coins.ToString();
    }

    public void UpdatePlayerTickets(int tickets)
    {
        TextDict["txtTickets"].text = tickets.ToString();
    }

    /// <summary>
    /// Write-only: a locked car shows the lock image and the buy button and hides btnNext, so it
    /// cannot be taken on from the garage.
    /// </summary>
    public bool Lock
    {
        set
        {
            ImgDict["imgLock"].gameObject.SetActive(value);
            ButtonDict["btnBuyCar"].gameObject.SetActive(value);
            ButtonDict["btnNext"].gameObject.SetActive(!value);
        }
    }

    public void OnBtnShowColor()
    {
        GameObject panel = ImgDict["imgColor"].gameObject;
        // Each call flips the colour panel between shown and hidden.
        panel.SetActive(!panel.activeSelf);
    }

    /// <summary>
    /// Days before signDay are taken; signDay can be taken only when canSign.
    /// </summary>
    public void ShowSign(int signDay, bool canSign, DateTime time)
    {
        signTime = time;
        ImgDict["imgSign"].gameObject.SetActive(true);
        // For example, signDay 3 with canSign true marks slots 0 to 2 as signed and leaves only
        // btnSign3 clickable; with canSign false no slot is clickable.
        for (int i = 0; i < 7; i++)
        {
            ImgDict["imgSigned" + i].gameObject.SetActive(i < signDay);
            ButtonDict["btnSign" + i].interactable = i == signDay && canSign;
        }
    }

    /// <summary>
    /// While the sign panel is open, shows each second the time left until the next sign.
    /// </summary>
    public IEnumerator UpdateSignTime()
    {
        while (ImgDict["imgSign"].gameObject.activeSelf)
        {
            // The target is one day after the last sign; once that has passed the text stays at
            // 00:00:00.
            TimeSpan left = signTime.AddDays(1) - DateTime.Now;
            TextDict["txtSignTime"].text = left > TimeSpan.Zero ? left.ToString(@"hh\:mm\:ss") : "00:00:00";
            // The loop checks the panel once a second, so it ends up to a second after the panel
            // is hidden.
            yield return new WaitForSeconds(1);
        }
    }

    protected override bool HandButton(GameObject btn)
    {
        // Buttons the base view handles never reach the switch below.
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnBack":
                Send(ViewEvent.Back);
                break;
            case "btnNext":
                Send(ViewEvent.Next);
                break;
            case "btnPreCar":
                Send(ViewEvent.PreCar);
                break;
            case "btnNextCar":
                Send(ViewEvent.NextCar);
                break;
            case "btnBuyCar":
                Send(ViewEvent.BuyCar);
                break;
            case "btnFreeCoins":
                Send(ViewEvent.FreeCoins);
                break;
            case "btnColorRest":
                Send(ViewEvent.ColorRest);
                break;
            case "btnShowColor":
                Send(ViewEvent.ShowColor);
                break;
            case "btnApplyColor":
                Send(ViewEvent.ApplyColor);
                break;
            case "btnBonus":
                // Opening the bonus panel is done here and sends no event.
                bonus.gameObject.SetActive(true);
                break;
            case "btnBonusStart":
                Send(ViewEvent.Bonus);
                break;
            case "btnBonusBack":
                bonus.BackBonusGame();
                break;
            case "btnRate":
                Send(ViewEvent.Rate);
                break;
            case "btnShare":
                Send(ViewEvent.Share);
                break;
            case "btnRank":
                Send(ViewEvent.Rank);
                break;
            case "btnLevel":
                Send(ViewEvent.Level);
                break;
            case "btnSet":
                Send(ViewEvent.Set);
                break;
            case "btnGame2":
                Send(ViewEvent.Game2);
                break;
            default:
                // The first prefix with a non-negative Index decides the event and that value goes
                // with it; colour buttons send their Image colour instead.
                if (Index(btn, "btnUpgrade") >= 0)
                    Send(ViewEvent.Upgrade, Index(btn, "btnUpgrade"));
                else if (Index(btn, "btnSign") >= 0)
                    Send(ViewEvent.Sign, Index(btn, "btnSign"));
                else if (Index(btn, "btnColor") >= 0)
                    Send(ViewEvent.ChangeColor, btn.GetComponent<Image>().color);
                break;
        }
        // Every button is reported as handled, including names that match nothing.
        return true;
    }
}
