/*
 * Builds at runtime the objects that a Unity scene file would otherwise hold. Register must run
 * once first: it makes the kept prefabs and fills the static cars and materials arrays that
 * BuildGarage reads. Build then picks the garage or the play layout from the scene name. Both
 * layouts make their UI through Ui, which turns a compact name spec into a tree of objects. They
 * then wire fields by finding named parts with Part, which also sees hidden objects, and add each
 * view's component only after its objects exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity editor's part: builds the prefabs and the objects of the garage and of each play scene
/// ("Play" + map Id), as the scenes would hold them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Filled by Register with one entry per GameData.carPrice price; BuildGarage needs it set.
    /// </summary>
    static GameObject[] cars;
    /// <summary>
    /// Parallel to cars: materials[i] is car i's body Material, shared with its garage preview.
    /// </summary>
    static Material[] materials;

    /// <summary>
    /// Builds a child of parent from a spec: names apart by spaces, "( )" around an object's children,
    /// "-" before a name that starts hidden. btn, txt, img and drop names get a Button (with its Image),
    /// a Text, an Image or a Dropdown.
    /// </summary>
    public static GameObject Ui(Transform parent, string name, string spec = "")
    {
        // A leading '-' only marks the object to start hidden; it is stripped from the name, so
        // "-imgColor" yields an object named imgColor.
        bool hidden = name.StartsWith("-");
        name = name.TrimStart('-');
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        // Only these four prefixes add a component; any other name, such as ctrlTilt or MenuView,
        // gives a bare RectTransform object. A button gets its Image first, on the same object.
        if (name.StartsWith("btn"))
            go.AddComponent<Image>().gameObject.AddComponent<Button>();
        else if (name.StartsWith("txt"))
            go.AddComponent<Text>();
        else if (name.StartsWith("img"))
            go.AddComponent<Image>();
        else if (name.StartsWith("drop"))
            go.AddComponent<Dropdown>();
        int i = 0;
        while (i < spec.Length)
        {
            int end = spec.IndexOfAny(new[] { ' ', '(', ')' }, i);
            if (end < 0)
                end = spec.Length;
            // A leading separator, two in a row, or a stray ')' gives an empty token, which is
            // skipped one character at a time.
            if (end == i)
            {
                i++;
                continue;
            }
            string child = spec.Substring(i, end - i);
            string inner = "";
            // A token directly followed by '(' owns the text up to the matching ')' as its own
            // spec; with a space before '(' those names would become siblings instead.
            if (end < spec.Length && spec[end] == '(')
            {
                // Counts nesting from that '(' until depth returns to 0, leaving close just past
                // the matching ')'. For "imgA(b c) d", end is 4 and close stops at 9, so inner is
                // the 3 characters "b c" and scanning resumes at 9. An unclosed '(' drives close
                // past the end and throws.
                int depth = 0, close = end;
                do
                {
                    depth += spec[close] == '(' ? 1 : spec[close] == ')' ? -1 : 0;
                    close++;
                } while (depth > 0);
                inner = spec.Substring(end + 1, close - end - 2);
                end = close;
            }
            // The recursive call handles the child's own '-' and nested spec, so nesting can go
            // any depth.
            Ui(go.transform, child, inner);
            i = end;
        }
        // Hiding comes after every child exists, so the components on its children are added while
        // it is still active.
        go.SetActive(!hidden);
        return go;
    }

    /// <summary>
    /// One space-led copy of name per index 0..n-1, each '#' replaced by the index.
    /// Many("imgLocked#(btnLocked# txtPrice#)", 2) gives " imgLocked0(btnLocked0 txtPrice0)
    /// imgLocked1(btnLocked1 txtPrice1)"; n of 0 gives "".
    /// </summary>
    static string Many(string name, int n)
    {
        string s = "";
        for (int i = 0; i < n; i++)
            s += " " + name.Replace("#", i.ToString());
        return s;
    }

    /// <summary>
    /// First T on root or any descendant, hidden ones included, whose object has this name, else
    /// null. Callers use the result at once, so a name missing from the spec throws.
    /// Part&lt;Image&gt; also finds btn objects, because Ui gives each one an Image.
    /// </summary>
    static T Part<T>(GameObject root, string name) where T : Component
    {
        foreach (T t in root.GetComponentsInChildren<T>(true))
            if (t.name == name)
                return t;
        return null;
    }

    /// <summary>
    /// pos is local to parent; a null parent leaves the object at the root.
    /// </summary>
    static GameObject Box(string name, string tag, Transform parent, Vector3 pos, Vector3 size, bool trigger)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent, false);
        go.transform.localPosition = pos;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>
    /// The prefabs, built once, inactive, under a kept holder: the player cars, AICar and PoliceCar.
    /// </summary>
    public static void Register()
    {
        // The holder is inactive and survives scene loads, so every prefab under it stays inactive
        // in the hierarchy for the whole run.
        GameObject holder = new GameObject("Prefabs");
        holder.SetActive(false);
        UnityEngine.Object.DontDestroyOnLoad(holder);
        // With the four prices in GameData.carPrice this makes Car0 to Car3 and Body0 to Body3.
        cars = new GameObject[GameData.carPrice.Length];
        materials = new Material[cars.Length];
        for (int i = 0; i < cars.Length; i++)
        {
            materials[i] = new Material { name = "Body" + i };
            GameObject car = Box("Car" + i, "Player", holder.transform, Vector3.zero, new Vector3(2, 1.5f, 4.5f), false);
            car.AddComponent<Rigidbody>();
            car.AddComponent<PlayShare>().bodyMaterial = materials[i];
            LineCarControl control = car.AddComponent<LineCarControl>();
            LineCarAudio carAudio = car.AddComponent<LineCarAudio>();
            carAudio.source = car.AddComponent<AudioSource>();
            carAudio.m_AudioClip = new AudioClip { name = "engine", length = 1 };
            control.lineCarAudio = carAudio;
            control.cameraMounts = new Transform[3];
            // Mounts step up and back: m = 0, 1, 2 give (0, 1, 1), (0, 2, -3) and (0, 3, -7).
            for (int m = 0; m < 3; m++)
            {
                control.cameraMounts[m] = new GameObject("camera" + m).transform;
                control.cameraMounts[m].SetParent(car.transform, false);
                control.cameraMounts[m].localPosition = new Vector3(0, 1 + m, 1 - m * 4);
            }
            control.mirror = new GameObject("mirror");
            control.mirror.transform.SetParent(car.transform, false);
            cars[i] = car;
        }

        GameObject ai = Box("AICar", "AI", holder.transform, Vector3.zero, new Vector3(2, 1.5f, 4.5f), false);
        ai.layer = 8; // the traffic's layer, on which each car's rays look for the cars around it
        ai.AddComponent<Rigidbody>();
        ai.AddComponent<CarAI>();
        // The lights match no Ui prefix, so they are bare children, hidden from the start.
        Ui(ai.transform, "lightRed").SetActive(false);
        Ui(ai.transform, "lightYellow").SetActive(false);
        // The body spans z -2.25 to 2.25. The front trigger covers 3 to 9, the back trigger -13 to
        // -3 and is wider, and the speed trigger -7 to -3, inside the back one.
        Box("front", "Untagged", ai.transform, new Vector3(0, 0, 6), new Vector3(1.5f, 1.5f, 6), true).AddComponent<AIFrontTrigger>();
        Box("back", "Untagged", ai.transform, new Vector3(0, 0, -8), new Vector3(3.5f, 1.5f, 10), true).AddComponent<AIBackTrigger>();
        Box("speed", "Untagged", ai.transform, new Vector3(0, 0, -5), new Vector3(1.5f, 1.5f, 4), true).AddComponent<AISpeedTtigger>();
        Resources.Register("AICar", ai);

        // Unlike the other prefabs, the police car gets no Rigidbody.
        GameObject police = Box("PoliceCar", "Police", holder.transform, Vector3.zero, new Vector3(2, 1.5f, 4.5f), false);
        PoliceCar policeCar = police.AddComponent<PoliceCar>();
        policeCar.audio = police.AddComponent<AudioSource>();
        policeCar.body = Ui(police.transform, "body").transform;
        policeCar.Wheel1 = Ui(police.transform, "Wheel1").transform;
        policeCar.Wheel2 = Ui(police.transform, "Wheel2").transform;
        policeCar.BlueLight = Ui(police.transform, "BlueLight").transform;
        policeCar.RedLight = Ui(police.transform, "RedLight").transform;
        Resources.Register("PoliceCar", police);

        foreach (string sound in new[] { "music_muscle", "click", "Car_Horn2" })
            Resources.Register(sound, new AudioClip { name = sound });
    }

    public static void Build(string scene)
    {
        // Only the exact garage name builds the garage; any other name, such as "Play" plus a map
        // Id, builds the play layout.
        if (scene == GameMgr.Instance.garageName)
            BuildGarage();
        else
            BuildPlay();
    }

    static void BuildGarage()
    {
        // On a later garage visit, GameContext.Awake destroys this new object, and the kept first
        // instance still holds the same cars array.
        new GameObject("GameContext").AddComponent<GameContext>().prefabs = cars;
        new GameObject("SoundManager").AddComponent<SoundManager>();
        Transform canvas = new GameObject("Canvas").transform;
        GameObject menu = Ui(canvas, "MenuView", "btnNext btnExit btnMoreGame btnRate btnShare btnRank btnLevel btnSet btnFreeCoins btnGame1");

        // Expanded, the hidden imgColor holds btnColor0-3, btnColorRest and btnApplyColor.
        // imgBonusPanel holds imgCheck, imgBonus0-5 and two buttons. imgSign holds imgSigned0-6,
        // btnSign0-6, txtSignTime and btnClose.
        GameObject carsPanel = Ui(canvas, "CarsView", "txtCoin txtTickets txtName txtPrice txtSpeed txtBrake txtFuel txtAcc imgLock"
            + " btnBack btnNext btnPreCar btnNextCar btnBuyCar btnFreeCoins btnShowColor" + Many("btnUpgrade#", 4)
            + " btnBonus btnRate btnShare btnRank btnLevel btnSet btnGame2"
            + " -imgColor(" + Many("btnColor#", 4) + " btnColorRest btnApplyColor)"
            + " -imgBonusPanel(imgCheck" + Many("imgBonus#", 6) + " btnBonusStart btnBonusBack)"
            + " -imgSign(" + Many("imgSigned#", 7) + Many("btnSign#", 7) + " txtSignTime btnClose)");
        // Colours go to btnColor0 to btnColor3 in order; a fifth colour would find no button and
        // throw.
        Color[] colors = { Color.red, Color.blue, Color.yellow, Color.black };
        for (int i = 0; i < colors.Length; i++)
            Part<Image>(carsPanel, "btnColor" + i).color = colors[i];
        for (int i = 0; i < cars.Length; i++)
            Ui(carsPanel.transform, "Car" + i).AddComponent<PlayShare>().bodyMaterial = materials[i];
        // Part finds the panel although it is hidden; in Unity, Bonus's Awake waits until the
        // panel is first shown, when the fields below are already set.
        GameObject bonusPanel = Part<Image>(carsPanel, "imgBonusPanel").gameObject;
        Bonus bonus = bonusPanel.AddComponent<Bonus>();
        bonus.btnBonusStart = Part<Button>(bonusPanel, "btnBonusStart");
        bonus.btnBonusBack = Part<Button>(bonusPanel, "btnBonusBack");
        bonus.check = Part<Image>(bonusPanel, "imgCheck");
        bonus.imgBonus = new Image[6];
        for (int i = 0; i < 6; i++)
        {
            bonus.imgBonus[i] = Part<Image>(bonusPanel, "imgBonus" + i);
            // Tiles are 160 wide, side by side: x = i*160 - 400 gives -400, -240, -80, 80, 240 and
            // 400.
            bonus.imgBonus[i].rectTransform.sizeDelta = new Vector2(160, 160);
            bonus.imgBonus[i].transform.localPosition = new Vector3(i * 160 - 400, 0, 0);
        }
        // Straight lines over 0..1: ac falls from 2 to 1 and ac2 rises from 0.5 to 1, so at 0.5
        // they give 1.5 and 0.75.
        bonus.ac = AnimationCurve.Linear(0, 2, 1, 1);
        bonus.ac2 = AnimationCurve.Linear(0, 0.5f, 1, 1);
        carsPanel.AddComponent<CarsView>();

        // Three map prices give btnSelectedMap0-2 and imgLocked0-2, each holding its btnLocked and
        // txtPrice; the four type buttons and three score texts do not follow the map count.
        int maps = GameData.mapPrice.Length;
        Ui(canvas, "MapView", "txtCoin btnBack btnFreeCoins imgScene(" + Many("btnSelectedMap#", maps)
            + Many("imgLocked#(btnLocked# txtPrice#)", maps) + " imgMapBg btnNext)"
            + " -imgType(" + Many("btnSelectedType#", 4) + Many("txtScore#", 3) + " imgMapBg2 btnLoadScene)").AddComponent<MapView>();
        Ui(canvas, "PopularizeView", "btnGame1 btnClose").AddComponent<PopularizeView>();
        Ui(canvas, "SetView", "txtSound btnSound btnClose").AddComponent<SetView>();
        Ui(canvas, "ShareView", "btnShare btnClose imgMore(btnGame1)").AddComponent<ShareView>();
        Ui(canvas, "TipView", "txtTip btnClose").AddComponent<TipView>();
        // MenuView's component is added last, after every other view has its component.
        menu.AddComponent<MenuView>();
    }

    static void BuildPlay()
    {
        // RoadSetting comes first because its Awake, run inside AddComponent, sets the Instance
        // whose roadWay the lane markers below read.
        new GameObject("RoadSetting").AddComponent<RoadSetting>();
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        CameraContiner continer = new GameObject("CameraContiner").AddComponent<CameraContiner>();
        continer.distance = 8;
        Transform follow = new GameObject("CameraFollow3").transform;
        follow.SetParent(continer.transform, false);
        follow.localPosition = new Vector3(0, 3, 0);
        new GameObject("PoolW").AddComponent<PoolW>();
        SpawnParent spawn = new GameObject("SpawnParent").AddComponent<SpawnParent>();

        Transform canvas = new GameObject("Canvas").transform;
        Ui(canvas, "GameInfoView", "txtScore txtPassScore txtDis txtCurrentSpeed txtCurrentGear -imgHighSpeed(txtHighSpeed) imgTime(imgTimeBg txtTime)").AddComponent<GameInfoView>();
        // ctrlTilt, ctrlButtons and ctrlWheel match no prefix, so each is a bare group holding its
        // own throttle and brake buttons.
        GameObject game = Ui(canvas, "GameView", "btnPause btnCamera btnHorn btnFull btnSteerLeft btnSteerRight imgFull"
            + " ctrlTilt(btnThrottleA btnBrakeA) ctrlButtons(btnThrottleG btnBrakeG) ctrlWheel(btnThrottleW btnBrakeW)");
        game.AddComponent<GameView>();
        Ui(canvas, "PauseView", "txtScore txtDistance txtMiss txtHighSpeed txtSound txtMirrors btnResume btnSound btnMirrors"
            + " btnGarage btnRestart btnGame1 btnRank btnLevel dropCamera dropControl").AddComponent<PauseView>();
        Ui(canvas, "OverView", "btnRestart btnFreeCoins btnRank btnAchievement btnGame1 btnRate btnShare"
            + " -imgResult(txtScore txtCoin txtHighScore txtDistance txtMiss txtHighSpeed)").AddComponent<OverView>();
        Ui(canvas, "TipView", "txtTip btnClose").AddComponent<TipView>();

        InputSystem input = new GameObject("InputSystem").AddComponent<InputSystem>();
        // The order gives SwitchController's indexes 0 tilt, 1 buttons, 2 wheel; Find searches
        // only GameView's direct children, which these groups are.
        input.controllers = new[] { game.transform.Find("ctrlTilt").gameObject, game.transform.Find("ctrlButtons").gameObject, game.transform.Find("ctrlWheel").gameObject };

        // Each root trigger spans 60 along z, so the first covers z 120 to 180.
        foreach (float z in new[] { 150f, 1200f, 2400f })
            Box("AddTime", "Untagged", null, new Vector3(0, 0, z), new Vector3(14, 4, 60), true).AddComponent<AddTime>();

        Transform roads = new GameObject("Roads").transform;
        float[] lanes = RoadSetting.Instance.roadWay;
        Transform[] roadWay = new Transform[lanes.Length];
        // With the default roadWay this makes RoadWay0 to RoadWay3 at x -5.25, -1.75, 1.75 and
        // 5.25.
        for (int i = 0; i < lanes.Length; i++)
        {
            roadWay[i] = new GameObject("RoadWay" + i).transform;
            roadWay[i].SetParent(roads, false);
            roadWay[i].localPosition = new Vector3(lanes[i], 0, 0);
        }
        // In Unity, GamePlay's Awake runs inside AddComponent, before these fields are set; they
        // are in place from Start on.
        GamePlay play = new GameObject("GamePlay").AddComponent<GamePlay>();
        play.spawnParent = spawn;
        play.CameraFollow3 = follow;
        play.roads = roads;
        play.roadWay = roadWay;
    }
}
