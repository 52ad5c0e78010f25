/*
 * Tests the example game from outside, as a user plays it. Most facts make a fresh Game, which is
 * its own folder with optional saved prefs, type button names and number lines into the process,
 * and read back the screens it prints: screen 0 is the one on start and screen i the one after the
 * i-th line. Values are pulled from panel lines with Int, Value and Line. Calling Run again on the
 * same Game reuses the folder, so the second run starts from what the first one saved. Two facts
 * instead build Unity objects in the test process and drive them directly.
 */
using UnityEngine;
using UnityEngine.UI;
using static Game;

// One short test a job of the game, each run from the start as a user would, then the rules they rest on.
public class GameTests
{
    /// <summary>
    /// Throws if the run printed no screen.
    /// </summary>
    static string Last(string[] screens) => screens[^1];

    /// <summary>
    /// Two presses that lead from the car screen past the map screen, so the next line either picks
    /// a mode or loads the scene.
    /// </summary>
    static readonly string[] ToRace = { "btnNext", "btnNext" };

    [Fact]
    public void StartShowsTheCarScreenAndTheSignPanelOnce()
    {
        // The sign panel shows on the start screen (s[0]). btnClose gives s[1], btnBack gives s[2]
        // with the menu, and btnNext gives s[3], where the panel must not come back.
        string[] s = new Game().Run("btnClose", "btnBack", "btnNext");
        Assert.Equal(3000, Int(s[0], "CarsView", "txtCoin"));
        Assert.Equal(1, Int(s[0], "CarsView", "txtTickets"));
        Assert.Contains("garage: car=Car0", s[0]);
        Assert.Contains("music=music_muscle", s[0]);
        Assert.Contains(" imgSign ", Line(s[0], "CarsView"));
        Assert.Contains("[btnNext]", Line(s[2], "MenuView"));
        Assert.DoesNotContain("imgSign ", Line(s[3], "CarsView"));
    }

    [Fact]
    public void BrowsingCarsGoesRoundBothWays()
    {
        // Screen 1 is Car1, which is locked and can only be bought. Going back from Car0 wraps to
        // Car3, and going forward from Car3 wraps to Car0.
        string[] s = new Game().Run("btnNextCar", "btnPreCar", "btnPreCar", "btnNextCar");
        Assert.Equal("8000", Value(s[1], "CarsView", "txtPrice"));
        Assert.Contains("imgLock", Line(s[1], "CarsView"));
        Assert.Contains("[btnBuyCar]", Line(s[1], "CarsView"));
        Assert.DoesNotContain("[btnNext]", Line(s[1], "CarsView"));
        Assert.Contains("car=Car0", s[2]);
        Assert.Contains("car=Car3", s[3]);
        Assert.Contains("car=Car0", s[4]);
    }

    [Fact]
    public void BuyingACarTakesItsPriceOnlyWhenThereIsEnough()
    {
        // Car2 costs more than 10000, so buying it leaves the coins alone (s[3]). After btnClose
        // and btnPreCar, Car1 is bought for 8000, leaving 10000 - 8000 = 2000 (s[6]). The unlock
        // is written to the prefs file.
        Game game = new Game("Coins int 10000");
        string[] s = game.Run("btnNextCar", "btnNextCar", "btnBuyCar", "btnClose", "btnPreCar", "btnBuyCar");
        Assert.Contains("txtTip=NOT Enough Coins", s[3]);
        Assert.Equal(10000, Int(s[3], "CarsView", "txtCoin"));
        Assert.Contains("txtTip=Unlock Success", s[6]);
        Assert.Equal(2000, Int(s[6], "CarsView", "txtCoin"));
        Assert.Contains("[btnNext]", Line(s[6], "CarsView"));
        Assert.Contains("Car1Locked\tbool\t0", File.ReadAllText(game.Prefs));
    }

    [Fact]
    public void UpgradesRaiseTheLevelAndTakeCoinsUntilShortLockedOrHighest()
    {
        // From the default 3000 coins, two upgrades of Car0 leave 0 and level 2, and the third
        // fails without changing the level. Car1 is still locked, so its upgrade is refused. A
        // saved Car0Acc of 3 is already the top level.
        string[] s = new Game().Run("btnUpgrade0", "btnUpgrade0", "btnUpgrade0", "btnNextCar", "btnUpgrade1");
        Assert.Equal(1, Int(s[1], "CarsView", "txtSpeed"));
        Assert.Contains("txtTip=Upgrade Success", s[1]);
        Assert.Equal(0, Int(s[2], "CarsView", "txtCoin"));
        Assert.Contains("txtTip=NOT Enough Coins", s[3]);
        Assert.Equal(2, Int(s[3], "CarsView", "txtSpeed"));
        Assert.Contains("txtTip=Locked", s[5]);
        Assert.Contains("txtTip=Highest Level", Last(new Game("Car0Acc int 3").Run("btnUpgrade3")));
    }

    [Fact]
    public void PaintingPreviewsAppliesForFiveHundredAndResets()
    {
        Game game = new Game();
        // s[2] previews red, and applying it costs 500 (3000 to 2500 in s[3]). s[5] previews blue,
        // and btnColorRest in s[6] returns to the applied red. A second run in the same folder
        // still starts red, so the applied colour is saved.
        string[] s = game.Run("btnShowColor", "btnColor0", "btnApplyColor", "btnShowColor", "btnColor1", "btnColorRest");
        Assert.Contains("colour RGBA(1.000, 0.000, 0.000, 1.000)", s[2]);
        Assert.Equal(2500, Int(s[3], "CarsView", "txtCoin"));
        Assert.Contains("colour RGBA(0.000, 0.000, 1.000, 1.000)", s[5]);
        Assert.Contains("colour RGBA(1.000, 0.000, 0.000, 1.000)", s[6]);
        Assert.Contains("colour RGBA(1.000, 0.000, 0.000, 1.000)", game.Run()[0]);
    }

    [Fact]
    public void TheBonusSpinTakesATicketAndEnds()
    {
        // Starting the spin takes the only ticket (1 to 0) and hides the start button. After the
        // 900 line the start button is back, and btnBonusBack closes the panel.
        string[] s = new Game().Run("btnBonus", "btnBonusStart", "900", "btnBonusBack");
        Assert.Equal(0, Int(s[2], "CarsView", "txtTickets"));
        Assert.DoesNotContain("[btnBonusStart]", s[2]);
        Assert.Contains("[btnBonusStart]", s[3]);
        Assert.DoesNotContain("imgBonusPanel", s[4]);
    }

    [Fact]
    public void SigningGivesTheDaysAwardOncePerDay()
    {
        // With SignDay 1 saved, the presses together add 2000 coins and a ticket (3000 to 5000, 1
        // to 2), mark day 1 signed and remove every sign button. A third press (s[3]) adds
        // nothing. The next day is saved as 2.
        Game game = new Game("SignDay int 1");
        string[] s = game.Run("btnSign0", "btnSign1", "btnSign2");
        Assert.Equal(5000, Int(s[2], "CarsView", "txtCoin"));
        Assert.Equal(2, Int(s[2], "CarsView", "txtTickets"));
        Assert.Contains("imgSigned1", s[2]);
        Assert.DoesNotContain("[btnSign", s[2]);
        Assert.Equal(5000, Int(s[3], "CarsView", "txtCoin"));
        Assert.Contains("SignDay\tint\t2", File.ReadAllText(game.Prefs));
        // A sign time on the previous date, less than a day ago. For example, at 10:30 this is
        // Today.AddHours(10 - 23), which is yesterday at 11:00.
        DateTime signed = DateTime.Today.AddHours(DateTime.Now.Hour - 23);
        string[] early = new Game("SignDay int 1", $"Year int {signed.Year}", $"Month int {signed.Month}", $"Day int {signed.Day}", $"Hour int {signed.Hour}").Run();
        // On the first of a month the sign time falls in the month before, and the check is
        // skipped.
        if (signed.Month == DateTime.Now.Month)
            Assert.DoesNotContain("[btnSign", early[0]);
    }

    [Fact]
    public void MapsUnlockForTheirPriceAndStartARaceInTheChosenMode()
    {
        // Map 1 costs 5000. Choosing it while locked only shows a tip (s[2]), while btnLocked1
        // buys it: 6000 - 5000 = 1000 (s[4]). Mode 2 is Timer, and the "1" line after btnLoadScene
        // reaches scene Play1 with 60 on the clock.
        string[] s = new Game("Coins int 6000").Run("btnNext", "btnSelectedMap1", "btnClose", "btnLocked1", "btnSelectedMap1", "btnNext", "btnSelectedType2", "btnLoadScene", "1");
        Assert.Equal(5000, Int(s[1], "MapView", "txtPrice1"));
        Assert.Contains("txtTip=UnLocked", s[2]);
        Assert.Equal(1000, Int(s[4], "MapView", "txtCoin"));
        Assert.DoesNotContain("imgLocked1", s[4]);
        Assert.Contains("txtScore0=0", s[6]);
        Assert.Contains("map=1 mode=Timer", s[7]);
        Assert.StartsWith("Play1", s[9]);
        Assert.Equal(60, Int(s[9], "GameInfoView", "txtTime"));
    }

    [Fact]
    public void DrivingShowsSpeedGearDistanceAndScoreSteersBrakesNitroAndHorn()
    {
        // s[6] comes after 300 of throttle and s[8] while steering left. s[12] comes after
        // braking, and s[15] while btnFull is held. s[16] has the horn down and s[18] comes after
        // btnCamera and horn up.
        string[] s = new Game().Run([.. ToRace, "btnLoadScene", "2", "btnThrottleG down", "300", "btnSteerLeft down", "10", "btnSteerLeft up", "btnThrottleG up", "btnBrakeG down", "50", "btnBrakeG up", "btnFull down", "50", "btnHorn down", "btnCamera", "btnHorn up"]);
        string driving = s[6];
        Assert.True(Int(driving, "GameInfoView", "txtCurrentSpeed") > 50);
        Assert.True(Int(driving, "GameInfoView", "txtCurrentGear") > 1);
        Assert.True(float.Parse(Value(driving, "GameInfoView", "txtDis")) > 0);
        Assert.True(Int(driving, "GameInfoView", "txtScore") > 0);
        // Steering left takes x below -1.
        Assert.True(float.Parse(Value(s[8], "race", "x")) < -1);
        Assert.True(Int(s[12], "GameInfoView", "txtCurrentSpeed") < Int(driving, "GameInfoView", "txtCurrentSpeed"));
        // Holding btnFull uses nitro and gains speed back over the braked screen.
        Assert.True(float.Parse(Value(s[15], "race", "nitro")) < 4);
        Assert.True(Int(s[15], "GameInfoView", "txtCurrentSpeed") > Int(s[12], "GameInfoView", "txtCurrentSpeed"));
        Assert.Contains("sound=Car_Horn2", s[16]);
        Assert.Contains("sound=click", s[18]);
    }

    [Fact]
    public void TrafficComesAheadAndIsRecycledBehind()
    {
        // s[5] is the first race screen, after the "2" line. A " -" on its traffic line is an
        // entry starting with a minus sign.
        string[] s = null;
        // The lanes are drawn at random: a few tries until a car comes the other way, on the left.
        for (int run = 0; run < 5 && (s == null || !Line(s[5], "traffic").Contains(" -")); run++)
            s = new Game().Run([.. ToRace, "btnSelectedType1", "btnLoadScene", "2", "btnSteerRight down", "100", "btnSteerRight up", .. Enumerable.Repeat("50", 30)]);
        // Each traffic entry reads as a pair split by '/'. The part after the slash is how far
        // ahead of the player the car is, and it is negative when the car is behind.
        List<float[]> cars = s.Skip(5).Select(screen => Line(screen, "traffic").Split(' ').Skip(1).Select(c => float.Parse(c.Split('/')[1])).ToArray()).ToList();
        Assert.All(cars, c => Assert.Equal(6, c.Length));
        // Every screen holds six cars, all start more than 60 ahead, some end up behind, and none
        // drops more than 31 behind.
        Assert.All(cars[0], dz => Assert.True(dz > 60));
        Assert.Contains(cars, c => c.Any(dz => dz < 0));
        Assert.All(cars, c => Assert.All(c, dz => Assert.True(dz > -31)));
    }

    [Fact]
    public void TrafficSlowsBehindACarAndSpeedsUpAheadOfOne()
    {
        Scenes.Register();
        new GameObject("RoadSetting").AddComponent<RoadSetting>();
        GameObject prefab = Resources.Load<GameObject>("AICar");
        CarAI back = ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<CarAI>();
        // The front car is 11.5 up the road in the same lane.
        CarAI front = ((GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 11.5f), Quaternion.identity)).GetComponent<CarAI>();
        // And the oncoming pair in the next lane, turned round: the one further up the road is behind.
        Quaternion round = Quaternion.Euler(0, 180, 0);
        CarAI oncomingBack = ((GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(4, 0, 11.5f), round)).GetComponent<CarAI>();
        CarAI oncomingFront = ((GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(4, 0, 0), round)).GetComponent<CarAI>();
        // With every car at 15, after 20 frames each car behind another has slowed, and each car
        // ahead has sped up.
        back.speed = front.speed = oncomingBack.speed = oncomingFront.speed = 15;
        Engine.RunFrames(20);
        Assert.True(back.speed < 15);
        Assert.True(front.speed > 15);
        Assert.True(oncomingBack.speed < 15);
        Assert.True(oncomingFront.speed > 15);
    }

    [Fact]
    public void ThePoliceChasesInModeOneAboveEightyKmH()
    {
        string[] s = new Game().Run([.. ToRace, "btnLoadScene", "2", "btnThrottleG down", .. Enumerable.Repeat("50", 12)]);
        // The Line check skips screens without the race panel, because Int fails the test when the
        // value is missing. Between 10 and 75 km/h there is no police. A later screen, once
        // faster, shows one.
        string slow = s.First(screen => Line(screen, "GameInfoView").Contains("txtCurrentSpeed=") && Int(screen, "GameInfoView", "txtCurrentSpeed") is > 10 and < 75);
        Assert.Equal("none", Value(slow, "race", "police"));
        Assert.Contains(s, screen => Line(screen, "GameInfoView").Length > 0 && Value(screen, "race", "police") != "none");
    }

    [Fact]
    public void TheTimerRunsDownGainsAtCheckpointsAndEndsTheRace()
    {
        // s[6] is the first 250 step, and it takes the clock from 60 to 55. Standing still, the
        // time never rises, and after 14 steps it reaches 0 and the over panel shows.
        string[] s = new Game().Run([.. ToRace, "btnSelectedType2", "btnLoadScene", "2", .. Enumerable.Repeat("250", 14)]);
        int[] times = s.Skip(6).Select(screen => Int(screen, "GameInfoView", "txtTime")).ToArray();
        Assert.Equal(55, times[0]);
        Assert.DoesNotContain(times.Zip(times.Skip(1)), p => p.Second > p.First);
        Assert.Equal(0, times[^1]);
        Assert.Contains("OverView:", Last(s));
        // Driving 420 and then braking passes a checkpoint, so the last screen shows more time
        // than the one before it.
        string[] d = new Game().Run([.. ToRace, "btnSelectedType2", "btnLoadScene", "2", "btnThrottleG down", "420", "btnThrottleG up", "btnBrakeG down", "200"]);
        Assert.True(Int(d[^1], "GameInfoView", "txtTime") > Int(d[^2], "GameInfoView", "txtTime"));
    }

    [Fact]
    public void TheCameraMovesToTheNextMountAndThePauseDropdown()
    {
        Game game = new Game();
        // The race starts on CameraFollow3 (s[4]). Each btnCamera moves on to camera0 and then
        // camera1. The pause dropdown picks camera2, which shows after btnResume (s[9]) and is
        // kept for the next race in the same folder.
        string[] s = game.Run([.. ToRace, "btnLoadScene", "2", "btnCamera", "btnCamera", "btnPause", "dropCamera 2", "btnResume"]);
        Assert.Equal("CameraFollow3", Value(s[4], "race", "camera"));
        Assert.Equal("camera0", Value(s[5], "race", "camera"));
        Assert.Equal("camera1", Value(s[6], "race", "camera"));
        Assert.Equal("camera2", Value(s[9], "race", "camera"));
        Assert.Equal("camera2", Value(game.Run([.. ToRace, "btnLoadScene", "2"])[4], "race", "camera"));
    }

    [Fact]
    public void PauseStopsTimeKeepsSoundAndGoesBackToTheGarage()
    {
        Game game = new Game();
        // While paused, z stays the same across the 100 line (s[7], s[8]). btnSound mutes (s[9]).
        // After resuming, z changes over 10 (s[10], s[11]). btnGarage returns to the menu, and the
        // mute is kept in the next run.
        string[] s = game.Run([.. ToRace, "btnLoadScene", "2", "btnThrottleG down", "100", "btnPause", "100", "btnSound", "btnResume", "10", "btnPause", "btnGarage", "btnNext"]);
        Assert.StartsWith("Play0 (paused)", s[7]);
        Assert.Equal(Value(s[7], "race", "z"), Value(s[8], "race", "z"));
        Assert.Equal("Off", Value(s[9], "PauseView", "txtSound"));
        Assert.Contains(" muted", s[9]);
        Assert.NotEqual(Value(s[10], "race", "z"), Value(s[11], "race", "z"));
        Assert.StartsWith("Garage\n", s[13]);
        Assert.Contains("MenuView:", s[13]);
        Assert.Contains("music=music_muscle", s[14]);
        Assert.Contains(" muted", game.Run()[0]);
    }

    [Fact]
    public void ACrashEndsTheRaceKeepsCoinsAndBestAndRestarts()
    {
        Game game = new Game();
        // Steering left in mode 1 and holding throttle for 40 steps ends in a crash. btnRestart
        // and "2" follow the over screen.
        string[] s = game.Run([.. ToRace, "btnSelectedType1", "btnLoadScene", "2", "btnSteerLeft down", "100", "btnSteerLeft up", "btnThrottleG down", .. Enumerable.Repeat("100", 40), "btnRestart", "2"]);
        string over = s.First(screen => screen.Contains("OverView:"));
        int score = Int(over, "OverView", "txtScore");
        Assert.True(score > 0);
        Assert.Equal(score, Int(over, "OverView", "txtHighScore"));
        // Coins earned are the score divided by 10 in integer division, so a score of 1234 earns
        // 123. They are added to the 3000 saved for the next run, and the score is saved as
        // Score1.
        Assert.Equal(score / 10, Int(over, "OverView", "txtCoin"));
        Assert.Contains($"Score1\tint\t{score}", File.ReadAllText(game.Prefs));
        Assert.Equal(0, Int(Last(s), "GameInfoView", "txtScore"));
        Assert.Contains("state=PLAY", Last(s));
        Assert.Equal(3000 + score / 10, Int(game.Run()[0], "CarsView", "txtCoin"));
    }

    [Fact]
    public void UILevelShowsALevelAndReportsItsClick()
    {
        GameObject go = new GameObject("level");
        UILevel level = go.AddComponent<UILevel>();
        Button bg = go.AddComponent<Button>();
        Image lockImage = new GameObject("lock").AddComponent<Image>();
        Image[] stars = { new GameObject("s0").AddComponent<Image>(), new GameObject("s1").AddComponent<Image>(), new GameObject("s2").AddComponent<Image>() };
        Text index = new GameObject("index").AddComponent<Text>(), name = new GameObject("name").AddComponent<Text>();
        // The view's fields are private instance fields, so they are set by name through
        // reflection before UpdateInfo uses them.
        foreach ((string field, object value) in new (string, object)[] { ("btnBg", bg), ("imgLock", lockImage), ("imgStars", stars), ("txtLevel", index), ("txtName", name) })
            typeof(UILevel).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(level, value);
        int clicked = -1;
        level.OnClickLevel = i => clicked = i;
        // Star 2 lights the first two of the three stars, Lock shows the lock, and clicking the
        // background reports Index 4 through OnClickLevel.
        level.UpdateInfo(new Level { Index = 4, Name = "Highway", Star = 2, Lock = true });
        bg.onClick.Invoke();
        Assert.Equal("4", index.text);
        Assert.Equal("Highway", name.text);
        Assert.Equal(new[] { true, true, false }, stars.Select(s => s.gameObject.activeSelf));
        Assert.True(lockImage.gameObject.activeSelf);
        Assert.Equal(4, clicked);
    }
}
