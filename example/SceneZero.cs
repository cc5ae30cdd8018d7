// Scene 0 of the game, built in code as the engine would load it from its scene file: every object,
// the fields that the scripts read, and each button wired to the script method it stands for.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Build makes the whole scene anew on each call; the host calls it at start and again for each
/// load, after the old root objects are destroyed.
/// </summary>
public static class SceneZero
{
    /// <summary>The address of the time page that the daily reward reads.</summary>
    public static string TimePageUrl;

    /// <summary>
    /// The object is active with no parent while its components are added, so their Awake has run
    /// when Make returns and fields set afterwards are first seen from Start on. x and y are world
    /// coordinates: a new parent keeps the world position, so Pouch at (-12, 1.3) under PouchHolder
    /// at the same point ends at local zero.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        g.transform.position = new Vector3(x, y, 0);
        g.transform.parent = parent;
        return g;
    }
    static GameObject Ui(string name, Transform parent, params Type[] types)
    {
        // RectTransform goes first so the new object gets it as its transform; UI objects start at
        // the origin.
        return Make(name, parent, 0, 0, types.Prepend(typeof(RectTransform)).ToArray());
    }
    static Text Label(string name, Transform parent) { return Ui(name, parent, typeof(Text)).GetComponent<Text>(); }
    static Button Button(string name, Transform parent, bool active = true)
    {
        GameObject g = Ui(name, parent, typeof(Image), typeof(Button));
        g.SetActive(active);
        return g.GetComponent<Button>();
    }
    static void Wire(Button button, UnityAction action) { button.onClick.AddListener(action); }
    /// <summary>
    /// Names run from name0 to name(count-1): Sprites("Flag", 11) gives Flag0 to Flag10.
    /// </summary>
    static Sprite[] Sprites(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
    }
    /// <summary>
    /// Disables the part and returns it, so a field can be set in the same expression.
    /// </summary>
    static T Off<T>(T part) where T : Behaviour { part.enabled = false; return part; }

    public static void Build()
    {
        GameObject cam = Make("MainCamera", null, 0, 5, typeof(Camera));
        // Make placed the camera at z 0; this moves it back to z -10 and keeps x and y.
        cam.transform.position = new Vector3(0, 5, -10);
        cam.GetComponent<Camera>().orthographicSize = 10;
        // The anchors and Shade are children of the camera, placed in world coordinates.
        Make("AnchorLeft", cam.transform, -15, 13);
        Make("AnchorRight", cam.transform, 15, 13);
        Make("Shade", cam.transform, 0, 5, typeof(SpriteRenderer)).SetActive(false);

        GameObject sky = Make("Sky", null, 0, 5, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(cameraKaydir));
        sky.GetComponent<cameraKaydir>().Arkalar = Sprites("Background", 7);
        Make("Ground", null, 0, -8, typeof(BoxCollider2D), typeof(CollisionDeactivator));

        // The HUD: the finish panel's parent holds the progress bar as child 0.
        Transform hud = Ui("Hud", null).transform;
        GameObject progress = Ui("Progress", hud);
        // Its fill and text become its children 0 and 1; the bar is hidden only after they are
        // made.
        progress.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 100);
        Ui("ProgressFill", progress.transform, typeof(Image));
        Label("ProgressText", progress.transform);
        progress.SetActive(false);
        Transform finish = Ui("Finish", hud, typeof(Image)).transform;
        Transform stars = Ui("Stars", finish).transform;
        for (int i = 1; i <= 3; i++) Ui("Star" + i, stars, typeof(Image)).SetActive(false);
        Text missionText = Label("MissionText", finish);
        Text finishText = Label("FinishText", finish);
        Ui("FinishShot", finish, typeof(Image));
        // Next and Share start shown in the finish panel; the main menu button starts hidden.
        Button next = Button("Next", finish), mainMenuButton = Button("MainMenuButton", finish, false), share = Button("Share", finish);
        // Hidden only after its children exist; since activeInHierarchy checks every parent, all
        // of them are hidden with it.
        finish.gameObject.SetActive(false);

        Text cost = Label("CostText", hud), angle = Label("AngleText", hud), power = Label("PowerText", hud);
        Image aim = Ui("AimIndicator", hud, typeof(Image)).GetComponent<Image>();
        Transform coinTarget = Make("CoinTarget", hud, 14, 13).transform;
        Button stickyButton = Button("StickyButton", hud), normalButton = Button("NormalButton", hud);
        foreach (Button b in new[] { stickyButton, normalButton })
        {
            // "StickyButton" gives Sticky, so that button holds StickyIcon, StickyFrame and
            // StickyCount as children 0, 1 and 2.
            string kind = b.name.Replace("Button", "");
            Ui(kind + "Icon", b.transform, typeof(Image));
            Ui(kind + "Frame", b.transform, typeof(Image));
            Label(kind + "Count", b.transform);
        }
        Button range = Button("RangePanel", hud);
        Label("RangeLabel", range.transform);

        Transform coins = Make("Coins", hud, 10, 12).transform;
        Text targetCost = Label("TargetCost", coins);
        // Coin1 to Coin3 sit at x 11, 12 and 13; each CoinMover starts disabled with carpan 10.
        for (int i = 1; i <= 3; i++) Off(Make("Coin" + i, coins, 10 + i, 12, typeof(Image), typeof(CoinMover)).GetComponent<CoinMover>()).carpan = 10;
        Make("CoinBag", coins, 15, 13);
        Text countdown = Label("Countdown", hud);

        Button restart = Button("Restart", hud), restartPrev = Button("RestartPrev", hud), infoOpen = Button("InfoOpen", hud);
        GameObject info = Ui("Info", hud, typeof(Image));
        Button infoClose = Button("InfoClose", info.transform);
        info.SetActive(false);
        Button tip = Button("TipButton", hud), watchVideo = Button("WatchVideo", hud, false);
        Image tipsPanel = Ui("TipsPanel", hud, typeof(Image)).GetComponent<Image>();
        Ui("TipImage", tipsPanel.transform, typeof(Image));
        Button tipClose = Button("TipClose", tipsPanel.transform);
        tipsPanel.gameObject.SetActive(false);

        GameObject tutorial = Ui("Tutorial", hud, typeof(tutorialControl));
        for (int i = 0; i < 4; i++) Ui("Step" + i, tutorial.transform).SetActive(false);
        // Child 0 is Step0, the first of the four steps made just above.
        Transform step0 = tutorial.transform.GetChild(0);
        tutorialCekme hand = Make("Hand", step0, -12, 1.5f, typeof(Animator), typeof(tutorialCekme)).GetComponent<tutorialCekme>();
        hand.Touchh = hand.GetComponent<Animator>();
        hand.Target = Make("HandTarget", step0, -15, 0).transform;
        tutorial.SetActive(false);

        // The menu panel, shown at start.
        GameObject menu = Ui("Menu", hud, typeof(MainMenu), typeof(AudioSource), typeof(soundAndMusic));
        Button play = Button("Play", menu.transform), language = Button("Language", menu.transform), sound = Button("Sound", menu.transform), music = Button("Music", menu.transform);
        Button buyNoAds = Button("BuyNoAds", menu.transform), buyRange = Button("BuyRange", menu.transform), buyTips = Button("BuyTips", menu.transform), privacy = Button("Privacy", menu.transform);
        // Rotta sits on the Play button; only its privacypolicy method is wired below, to Privacy.
        Rotta rotta = play.gameObject.AddComponent<Rotta>();
        soundAndMusic sam = menu.GetComponent<soundAndMusic>();
        sam.Soundd = sound.transform;
        sam.Musicc = music.transform;
        ItemLoader loader = language.gameObject.AddComponent<ItemLoader>();
        loader.lanImage = Sprites("Flag", 11);
        // Every public Text field of ItemLoader is filled: Success gets the finish panel's text,
        // each other gets a new menu label named Label plus the field name.
        foreach (var field in typeof(ItemLoader).GetFields().Where(f => f.FieldType == typeof(Text)))
            field.SetValue(loader, field.Name == "Success" ? finishText : Label("Label" + field.Name, menu.transform));
        color pulse = loader.Play.gameObject.AddComponent<color>();
        pulse.Red = Color.red;
        pulse.Green = Color.green;

        // The slingshot, its two stones and what is around them.
        SlingshotController sling = Make("Slingshot", null, -12, 0, typeof(AudioSource), typeof(SlingshotController)).GetComponent<SlingshotController>();
        LineRenderer lineBack = Make("LineBack", null, -12.3f, 2, typeof(LineRenderer)).GetComponent<LineRenderer>();
        LineRenderer lineFront = Make("LineFront", null, -11.7f, 2, typeof(LineRenderer)).GetComponent<LineRenderer>();
        Transform pouch = Make("Pouch", Make("PouchHolder", null, -12, 1.3f).transform, -12, 1.3f, typeof(SpriteRenderer)).transform;
        Make("PouchFront", pouch, -12, 1.3f, typeof(SpriteRenderer));
        Transform points = Make("Trajectory", null, 0, 0).transform;
        // 64 trajectory dots, scaled to zero so none shows until a script scales it.
        for (int i = 0; i < 64; i++) Make("Point" + i, points, 0, 0, typeof(SpriteRenderer)).transform.localScale = Vector3.zero;

        GameObject levelsObject = Make("Levels", null, 0, 0, typeof(mission1), typeof(Test));
        Transform levels = levelsObject.transform;
        sling.ShotCount = 1;
        sling.YapiskanTasButton = stickyButton.transform;
        sling.NormalTasButton = normalButton.transform;
        // Each sound field gets a clip of one sample and one channel at 44100 Hz.
        sling.cekme = AudioClip.Create("pull", 1, 1, 44100, false);
        sling.birakma = AudioClip.Create("release", 1, 1, 44100, false);
        sling.MenzilPanel = range.transform;
        // Both stones come from one template: the sticky one with a CircleCollider2D, the normal
        // one with a BoxCollider2D. Both are kinematic, start with AudioSource and diger disabled,
        // and share the same UI references.
        foreach (bool sticky in new[] { true, false })
        {
            GameObject stone = Make(sticky ? "StickyStone" : "NormalStone", sling.transform, -12, 1.5f, typeof(Rigidbody2D), sticky ? typeof(CircleCollider2D) : typeof(BoxCollider2D),
                typeof(SpringJoint2D), typeof(LineRenderer), typeof(SpriteRenderer), typeof(AudioSource), typeof(Clickk), typeof(diger));
            stone.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            Off(stone.GetComponent<AudioSource>());
            Clickk click = stone.GetComponent<Clickk>();
            click.lineBack = lineBack; click.lineFront = lineFront; click.angleText = angle; click.powerText = power;
            click.aimIndicator = aim; click.CoinsHedef = coinTarget; click.Kasa = pouch; click.MenzilPanel = range.transform;
            click.trajectoryPoints = points; click.Yapiskan = stickyButton; click.Normal = normalButton; click.cameraRig = sky.transform; click.ToplamPara = cost;
            diger d = Off(stone.GetComponent<diger>());
            // Exactly one of the two flags is true on each stone.
            d.yapiskanTas = sticky; d.normalTas = !sticky;
            d.CoinsHedef = coinTarget; d.FinishPanel = finish; d.FinishText = finishText; d.MenzilPanel = range.transform; d.Yapiskan = stickyButton; d.Normal = normalButton;
            d.levels = levels; d.Sky = sky.transform; d.Next = next.transform; d.mainMenu = mainMenuButton.transform;
            if (sticky) sling.YapiskanTas = stone.transform; else sling.NormalTas = stone.transform;
        }
        // Only the sticky stone is shown at start.
        sling.NormalTas.gameObject.SetActive(false);

        reklamlar ads = Make("Ads", null, 0, 0, typeof(reklamlar)).GetComponent<reklamlar>();
        ads.Tipsler = Sprites("Tip", 20);
        ads.TipsPanel = tipsPanel;
        Purchaser store = Make("Store", null, 0, 0, typeof(Purchaser)).GetComponent<Purchaser>();
        BuildDailyReward();

        // Levels: 20 missions, target-zone ones at even and knock-down ones at odd indexes; the last one
        // is a target zone too, so that both kinds reach their end of a chapter (nextMission 10 and 20).
        mission1 root = levelsObject.GetComponent<mission1>();
        root.rek = ads;
        root.tutorialControll = tutorial.transform;
        Test test = levelsObject.GetComponent<Test>();
        test.Info = info.transform;
        test.WatchVideoButton = watchVideo.transform;
        MainMenu mainMenu = menu.GetComponent<MainMenu>();
        // Ids come from GPGSIds fields leaderboard_missions1 to leaderboard_missions20; index 0
        // holds mission 1's id, and every mission gets the whole array.
        string[] lead = Enumerable.Range(1, 20).Select(i => (string)typeof(GPGSIds).GetField("leaderboard_missions" + i).GetValue(null)).ToArray();
        for (int i = 0; i < 20; i++)
        {
            // Levels gets its children in this order, so levels.GetChild(i) is Mission i.
            GameObject mission = Make("Mission" + i, levels, 0, 0);
            // Indexes 0, 2, ..., 18 and 19 get target zones, 11 in all; 1, 3, ..., 17 get towers,
            // 9 in all.
            if (i % 2 == 0 || i == 19)
            {
                GameObject zone = Make("Zone" + i, mission.transform, 8, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(bitis));
                zone.GetComponent<BoxCollider2D>().isTrigger = true;
                Off(zone.GetComponent<AudioSource>());
                Make("Box" + i, zone.transform, 10, 0, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(dogru));
                bitis b = zone.GetComponent<bitis>();
                b.CountdownText = countdown; b.acik = new Color(1, 1, 1, 0.8f); b.DarkColor = new Color(0.2f, 0.6f, 0.2f, 0.8f);
                // NextMission is the index plus one, so Zone9 gives 10 and Zone19 gives 20.
                b.Lead = lead; b.NextMission = i + 1; b.Bitis = finish; b.Star = stars; b.target = targetCost; b.targetStart = coins;
                b.MissionText = missionText; b.Menu = mainMenu; b.rekk = ads;
                b.ThreeStarScore = 350; b.TwoStarScore = 700; b.OneStarScore = 1050;
                // Every mission adds a listener to the one Next button; the check lets only the
                // mission now shown react. b is declared inside the loop, so each listener keeps
                // its own mission.
                Wire(next, () => { if (b.gameObject.activeInHierarchy) b.NextMissionsAc(); });
            }
            else
            {
                mission1 tower = Make("Tower" + i, mission.transform, 6, 0, typeof(AudioSource), typeof(mission1)).GetComponent<mission1>();
                // Five pieces stack at y 0.5 to 4.5, each with its own mission1; only the tower
                // gets kontrol and the fields below.
                for (int k = 0; k < 5; k++) Make("Piece" + i + "_" + k, tower.transform, 6, k + 0.5f, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(mission1));
                tower.kontrol = true; tower.Target = targetCost; tower.targetStart = coins; tower.Bitis = finish; tower.Lead = lead; tower.NextMission = i + 1;
                tower.Star = stars; tower.MissionText = missionText; tower.man = mainMenu; tower.rekk = ads;
                // Every mission gets these same three values.
                tower.ucYildiz = 350; tower.ikiYildiz = 700; tower.birYildiz = 1050;
                Wire(next, () => { if (tower.gameObject.activeInHierarchy) tower.NextMissionsAc(); });
            }
            mission.SetActive(false);
        }
        // GetChild(1) is Mission1, the first tower mission, and the only one with a barrel.
        GameObject barrel = Make("Barrel1", levels.GetChild(1), 3, 0, typeof(AudioSource), typeof(Animator), typeof(CircleCollider2D), typeof(EdgeCollider2D), typeof(Rigidbody2D), typeof(BlastBody));
        Off(barrel.GetComponent<Animator>());

        // Play only hides the menu panel; MainMenu.Exit on the main menu button shows it again.
        Wire(play, () => menu.SetActive(false));
        Wire(language, loader.CycleLanguage);
        Wire(sound, sam.Sound);
        Wire(music, sam.Music);
        Wire(stickyButton, sling.YapiskanSec);
        Wire(normalButton, sling.NormalSec);
        Wire(range, sling.MenzilArtir);
        Wire(buyNoAds, store.BuynoAds);
        Wire(buyRange, store.Buyrange);
        Wire(buyTips, store.Buytips);
        Wire(tip, ads.RewardedVideo);
        Wire(watchVideo, ads.RewardedVideo);
        Wire(tipClose, ads.Kapat);
        Wire(restart, test.Restart);
        Wire(restartPrev, test.RestartSon);
        Wire(infoOpen, test.InfoAc);
        Wire(infoClose, test.Infokapat);
        // The lambda reads missionText.text when clicked, so the share carries the text shown at
        // that moment.
        Wire(share, () => test.ShareScreenshotWithText(missionText.text));
        Wire(privacy, rotta.privacypolicy);
        Wire(mainMenuButton, mainMenu.Exit);
    }

    /// <summary>
    /// The daily reward object and its hidden panel: seven gift slots, seven gift labels, month
    /// names and month lengths.
    /// </summary>
    static void BuildDailyReward()
    {
        TimeManager daily = Make("DailyReward", null, 0, 0, typeof(TimeManager)).GetComponent<TimeManager>();
        Transform panel = Ui("RewardPanel", daily.transform).transform;
        daily.Panel = panel;
        daily.TimeText = Label("DayTime", panel);
        daily.GunkuHediyeler = Enumerable.Range(1, 7).Select(i => Ui("Gift" + i, panel, typeof(Image)).transform).ToArray();
        daily.GunkuHediyelerText = Enumerable.Range(1, 7).Select(i => Label("GiftText" + i, panel)).ToArray();
        daily.Yesil = Color.green;
        daily.BlackColor = Color.black;
        // MonthNames has 13 entries, for calendars with a thirteenth month; Take(12) keeps January
        // to December.
        daily.AyIsimleri = System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.MonthNames.Take(12).ToArray();
        // Days of each month in a non-leap year, in the order of the names.
        daily.AyCeker = new[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        // The script keeps its own _url unless the host has given an address.
        if (TimePageUrl != null) daily._url = TimePageUrl;
        panel.gameObject.SetActive(false);
    }
}
