/*
 * Builds each scene, when Host.Load calls it through the scenes table that Start fills. A builder
 * first runs Begin to reset the shared state and make a fresh canvas. It then creates objects with
 * Add, attaches the game's script components and assigns their fields, and binds buttons into
 * clicks with Tappable or Bind. Host sends no OnEnable while a builder runs, so each script has
 * its fields set before it is enabled. Objects created inactive, such as most panels, stay out of
 * the printed screen and out of Tap until a script activates them. Trigger places tagged colliders
 * along x so the enter, leave and hit commands can find them by tag and distance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes as Unity's scene files would hold them: the real scripts, each field
/// that they use wired to an object, and each button bound to the method its onClick calls. Art is
/// blank placeholders: named sprites and clips.
/// </summary>
public static partial class Game
{
    /// <summary>
    /// The coin goal of each level, as GameManagerGP sets it; each level holds that many coins.
    /// </summary>
    static readonly int[] CoinGoals = { 5, 5, 5, 5, 5, 10, 10, 10, 15, 20 };

    static void Splash()
    {
        Begin();
        // The splash scene adds nothing to its canvas, so its screen shows only the scene header.
        Add("SplashManager", null).AddComponent<splashManager>();
    }

    static void MainMenu()
    {
        Begin();
        GameObject managerObject = Add("GameManagerMM", null);
        GameManagerMM manager = managerObject.AddComponent<GameManagerMM>();
        manager.Asource = managerObject.AddComponent<AudioSource>();
        manager.Aclip = new AudioClip { name = "click" };
        manager.soundOn = new Sprite { name = "sound on" };
        manager.soundOff = new Sprite { name = "sound off" };
        manager.CoinText1 = Label(canvas, "Coins");

        // Only the main menu panel starts active; every other panel is created inactive and is
        // skipped by Print and Tap until a script shows it.
        manager.MainMenuPanel = Add("MainMenuPanel", canvas);
        Tappable(manager.MainMenuPanel, "Play", manager.playButton);
        Tappable(manager.MainMenuPanel, "Settings", manager.SettingButton);
        Tappable(manager.MainMenuPanel, "RateUs", manager.RateUs);
        Tappable(manager.MainMenuPanel, "MoreGames", manager.moreGames);
        Tappable(manager.MainMenuPanel, "Quit", manager.QuitButton);
        // The sound button's object is stored for the manager, and its Image starts on the 'sound
        // on' sprite, so the screen prints 'Sound [sound on]'.
        manager.sound = Tappable(manager.MainMenuPanel, "Sound", manager.SoundOnOff).gameObject;
        manager.sound.AddComponent<Image>().sprite = manager.soundOn;

        manager.QuitPanel = Add("QuitPanel", canvas, false);
        Tappable(manager.QuitPanel, "Yes", manager.QuitYes);
        Tappable(manager.QuitPanel, "No", manager.QuitNo);

        manager.SettingsPanel = Add("SettingsPanel", canvas, false);
        Tappable(manager.SettingsPanel, "Arrows", manager.ArrowsControl);
        Tappable(manager.SettingsPanel, "Tilt", manager.TiltControl);
        Tappable(manager.SettingsPanel, "Steering", manager.SteeringControl);
        Tappable(manager.SettingsPanel, "Reset", manager.playerprefsdelete);
        Tappable(manager.SettingsPanel, "Back", manager.BackButton);

        manager.Players = Add("Players", null);
        // Nine menu cars, all hidden children of Players, later handed to the garage as CarsArray;
        // Show prints the first active one as the car line.
        cars = new GameObject[9];
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = Add("Car " + i, manager.Players, false);
        }

        manager.GaragePanel = Add("GaragePanel", canvas, false);
        GarageUpdation garage = manager.GaragePanel.AddComponent<GarageUpdation>();
        // The garage gets the manager's audio source and clip rather than its own.
        garage.Asource = manager.Asource;
        garage.Aclip = manager.Aclip;
        garage.CarsArray = cars;
        garage.Garage = manager.GaragePanel;
        garage.LeftButton = Tappable(garage.Garage, "Left", garage.leftButton).gameObject;
        garage.RightButton = Tappable(garage.Garage, "Right", garage.rightButton).gameObject;
        Action[] purchases = { garage.Purchase1Func, garage.Purchase2Func, garage.Purchase3Func, garage.Purchase4Func,
            garage.Purchase5Func, garage.Purchase6Func, garage.Purchase7Func, garage.Purchase8Func };
        garage.PurchaseButtons = new GameObject[purchases.Length];
        for (int i = 0; i < purchases.Length; i++)
        {
            // Buy1 to Buy8 are bound in order to Purchase1Func to Purchase8Func; index i is one
            // below the name's number.
            garage.PurchaseButtons[i] = Tappable(garage.Garage, "Buy" + (i + 1), purchases[i]).gameObject;
        }
        garage.GoButton = Tappable(garage.Garage, "Go", garage.goButton).gameObject;
        garage.LockImage = Add("Lock", garage.Garage);
        garage.LockImage.AddComponent<Image>();
        // The garage, the not-enough-coins panel and level selection all reuse the menu manager's
        // BackButton handler.
        Tappable(garage.Garage, "Back", manager.BackButton);

        // Chained assignment gives both scripts the same panel object; the level selection panel
        // below is shared the same way.
        manager.notEnoughPricePanel = garage.NotEnoughPrice = Add("NotEnoughCoinsPanel", canvas, false);
        Tappable(manager.notEnoughPricePanel, "Back", manager.BackButton);

        manager.LevelSelectionPanel = garage.LevelSelectionPanel = Add("LevelSelectionPanel", canvas, false);
        LevelsUpdation levels = manager.LevelSelectionPanel.AddComponent<LevelsUpdation>();
        Action[] starts = { manager.Level1, manager.Level2, manager.Level3, manager.Level4, manager.Level5,
            manager.Level6, manager.Level7, manager.Level8, manager.Level9, manager.Level10 };
        levels.levelButtons = new GameObject[starts.Length];
        for (int i = 0; i < starts.Length; i++)
        {
            Button level = Tappable(manager.LevelSelectionPanel, "Level" + (i + 1), starts[i]);
            // Every level button starts not interactable, so Tap skips it and the screen marks it
            // '(not interactable)' until a script sets interactable.
            level.interactable = false;
            levels.levelButtons[i] = level.gameObject;
            for (int star = 1; star <= 3; star++)
            {
                // Three inactive Star children with an Image under each level button, which Print
                // skips until shown.
                Add("Star" + star, level.gameObject, false).AddComponent<Image>();
            }
        }
        Sprite silver = new Sprite { name = "silver" };
        Sprite gold = new Sprite { name = "gold" };
        // Only the first five level buttons get a star script, each a distinct type; levels 6 to
        // 10 have star children but no script.
        Stars<ButtonStars>(levels.levelButtons[0], silver, gold);
        Stars<ButtonStars1>(levels.levelButtons[1], silver, gold);
        Stars<ButtonStars2>(levels.levelButtons[2], silver, gold);
        Stars<ButtonStars3>(levels.levelButtons[3], silver, gold);
        Stars<ButtonStars4>(levels.levelButtons[4], silver, gold);
        Tappable(manager.LevelSelectionPanel, "Back", manager.BackButton);

        manager.loadingPanel = Add("LoadingPanel", canvas, false);
    }

    static void Downtown()
    {
        Begin();
        GameManagerGP manager = Add("GameManagerGP", null).AddComponent<GameManagerGP>();
        GameObject hud = Add("HUD", canvas);
        manager.Gas = Add("Gas", hud);
        manager.brake = Add("Brake", hud);
        // SteerLeft and SteerRight go into no manager field; only each level's ReverseCheck
        // receives them.
        GameObject left = Add("SteerLeft", hud);
        GameObject right = Add("SteerRight", hud);
        manager.TimerText = Label(hud, "Seconds");
        manager.TimerObject = manager.TimerText.gameObject;
        manager.CoinText = Label(hud, "Coins");
        manager.startOrKillButton = Add("StartOrKillEngine", hud);
        Tappable(hud, "Pause", manager.PauseGameButton);
        Tappable(hud, "Settings", manager.SettingButton);
        // The completion timer text and parking bar are shared by every car's PlayerManager; the
        // timer's object also goes to each ReverseCheck.
        Text completionTimer = Label(hud, "CompletionTimer");
        Image completionParking = Add("ParkingBar", hud).AddComponent<Image>();
        GameObject crash = Add("Crash", hud, false);
        GameObject wrongParking = Add("WrongParking", hud, false);

        manager.GameStartPanel = Add("StartPanel", canvas);
        manager.StartMissionText = Label(manager.GameStartPanel, "Mission");
        Tappable(manager.GameStartPanel, "Start", manager.startButton);

        manager.GamePausedPanel = Add("PausePanel", canvas, false);
        Tappable(manager.GamePausedPanel, "Resume", manager.ResumeButton);
        Tappable(manager.GamePausedPanel, "Restart", manager.RestartButton);
        Tappable(manager.GamePausedPanel, "MainMenu", manager.MainmenuButton);

        manager.GameFailPanel = Add("FailPanel", canvas, false);
        // animationEnable is added while FailPanel is inactive, so it gets no OnEnable until the
        // panel is shown.
        manager.GameFailPanel.AddComponent<animationEnable>();
        Add("FailBanner", manager.GameFailPanel).AddComponent<Animator>();
        Tappable(manager.GameFailPanel, "Restart", manager.RestartButton);
        Tappable(manager.GameFailPanel, "MainMenu", manager.MainmenuButton);

        manager.GameCompletePanel = Add("CompletePanel", canvas, false);
        PointsUpdation points = manager.GameCompletePanel.AddComponent<PointsUpdation>();
        points.GameManagerGPScript = manager;
        // Star1 goes into no PointsUpdation field; only the four gold and silver stars are wired
        // to it.
        Star("Star1", manager.GameCompletePanel);
        points.Gold2Star = Star("Gold2Star", manager.GameCompletePanel);
        points.Silver2Star = Star("Silver2Star", manager.GameCompletePanel);
        points.Gold3Star = Star("Gold3Star", manager.GameCompletePanel);
        points.Silver3Star = Star("Silver3Star", manager.GameCompletePanel);
        manager.coinBonus = Label(manager.GameCompletePanel, "CoinBonus");
        manager.timeBonus = Label(manager.GameCompletePanel, "TimeBonus");
        manager.TotalReward = Label(manager.GameCompletePanel, "TotalReward");
        GameObject doubleReward = Add("DoubleReward", manager.GameCompletePanel);
        RewardedVideoHelper video = doubleReward.AddComponent<RewardedVideoHelper>();
        doubleReward.AddComponent<buttonactive>();
        // DoubleReward already holds RewardedVideoHelper and buttonactive, so its Button is bound
        // with Bind on that object instead of Tappable, which would make a new one; the tap calls
        // watchVideoWithPurpose(1).
        Bind(doubleReward.AddComponent<Button>(), () => video.watchVideoWithPurpose(1));
        Tappable(manager.GameCompletePanel, "Next", manager.NextButton);
        Tappable(manager.GameCompletePanel, "Restart", manager.RestartButton);
        Tappable(manager.GameCompletePanel, "MainMenu", manager.MainmenuButton);

        manager.SettingsPanel = Add("SettingsPanel", canvas, false);
        manager.SettingsPanel.AddComponent<onenabledisable>();
        Tappable(manager.SettingsPanel, "Arrows", manager.ArrowsControl);
        Tappable(manager.SettingsPanel, "Tilt", manager.TiltControl);
        Tappable(manager.SettingsPanel, "Steering", manager.SteeringControl);
        // Unlike the main menu's settings panel, this one's Back calls SettingbackButton, and it
        // has no Reset button.
        Tappable(manager.SettingsPanel, "Back", manager.SettingbackButton);

        manager.love = Add("LovePanel", canvas, false);
        Tappable(manager.love, "Close", manager.cancelLove);
        manager.LoadingPanel = Add("LoadingPanel", canvas, false);
        // Storing the controller in controls makes Show print a controller line in this scene
        // only; Begin resets it to null.
        manager.rccMobileButtonsScript = controls = Add("RCC_MobileButtons", null).AddComponent<RCC_MobileButtons>();

        // One entry per CoinGoals value, ten in all, so level i uses StartingPositions[i] and
        // Levels[i].
        manager.StartingPositions = new Transform[CoinGoals.Length];
        manager.Levels = new GameObject[CoinGoals.Length];
        for (int i = 0; i < CoinGoals.Length; i++)
        {
            // Level i's objects sit in a band starting at world x = i × 1000; for level 1 that is
            // coins at 10 to 50, parking at 500, wrong-way at 520, finish at 900 and barrier at
            // 950. Each level's root starts hidden, while its start position is active.
            manager.StartingPositions[i] = Add("StartPosition " + (i + 1), null, true, i * 1000).transform;
            manager.Levels[i] = Add("Level " + (i + 1), null, false);
            Trigger("Finish", "LevelComplete", manager.Levels[i], i * 1000 + 900);
            Trigger("Barrier", "gameover", manager.Levels[i], i * 1000 + 950);
            // Coin c of level i sits at i × 1000 + 10c, so level 10's twenty coins reach x 9200.
            for (int coin = 1; coin <= CoinGoals[i]; coin++)
            {
                Trigger("Coin", "coin", manager.Levels[i], i * 1000 + coin * 10);
            }
            GameObject parking = Trigger("ParkingZone", "parking", manager.Levels[i], i * 1000 + 500);
            // The completion spot and the wrong-way trigger are children of the parking zone, so
            // they are hidden and shown with it.
            Trigger("CompletionSpot", "completiontrigger", parking, i * 1000 + 500);
            GameObject marker = Add("Marker", manager.Levels[i]);
            marker.tag = "spritechanger";
            marker.AddComponent<SpriteRenderer>();
            marker.AddComponent<SpriteChanger>().speed = 0.5f;
            for (int sprite = 1; sprite <= 3; sprite++)
            {
                Add("MarkerSprite" + sprite, marker).AddComponent<SpriteRenderer>();
            }
            ReverseCheck reverse = Trigger("WrongWay", "wrongway", parking, i * 1000 + 520).AddComponent<ReverseCheck>();
            reverse.Gas = manager.Gas;
            reverse.brake = manager.brake;
            reverse.left = left;
            reverse.right = right;
            reverse.GameFailPanel = manager.GameFailPanel;
            reverse.WrongParking = wrongParking;
            reverse.completeTriggerText = completionTimer.gameObject;
        }

        GameObject carCamera = Add("RCCCamera", null);
        Sprite exitSprite = new Sprite { name = "start and exit" };
        Sprite enterSprite = new Sprite { name = "enter" };
        Sprite completeSprite = new Sprite { name = "complete" };
        // The same nine-car array becomes the manager's PlayersArray and the host's cars; all are
        // tagged Player and hidden, so FindGameObjectWithTag gives whichever one is first active.
        manager.PlayersArray = cars = new GameObject[9];
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = Add("Car " + i, null, false);
            cars[i].tag = "Player";
            // Front must be the car's first child: Touch hands triggers the collider of
            // GetChild(0), so adding any child before it would change which collider they receive.
            Trigger("Front", "front", cars[i], 0);
            Add("Wheel", cars[i]).AddComponent<TyreRotate>();
            PlayerManager player = cars[i].AddComponent<PlayerManager>();
            player.GameManagerGPScript = manager;
            player.GameFailPanel = manager.GameFailPanel;
            player.crash = crash;
            player.Gas = manager.Gas;
            player.brake = manager.brake;
            player.RCCCarCamera = carCamera;
            // Each car has its own hidden CarCamera, while all share the one RCCCamera root.
            player.CarChildCamera = Add("CarCamera", cars[i], false);
            player.GameCompletePanel = manager.GameCompletePanel;
            player.love = manager.love;
            player.Starting_N_ExitTrigger = exitSprite;
            player.EnterTrigger = enterSprite;
            player.CompleteTrigger = completeSprite;
            player.completionTimerText = completionTimer;
            player.completionParking = completionParking;
            player.audioSource = cars[i].AddComponent<AudioSource>();
            player.audioclip = new AudioClip { name = "coin" };
        }
    }

    /// <summary>
    /// A new scene: no buttons, triggers, cars or controller yet, and an empty canvas.
    /// </summary>
    static void Begin()
    {
        // Clearing clicks and inside drops the buttons and triggers of the destroyed scene, so Tap
        // and Frame can't reach them.
        clicks.Clear();
        inside.Clear();
        cars = null;
        controls = null;
        canvas = Add("Canvas", null);
    }

    static GameObject Add(string name, GameObject parent, bool active = true, float x = 0)
    {
        // The new object starts active; SetActive below applies the requested state, and while
        // Host is building a scene that call wakes no behaviour.
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        // The x is a world position, not relative to the parent, so Trigger callers pass absolute
        // coordinates.
        gameObject.transform.position = new Vector3(x, 0, 0);
        gameObject.SetActive(active);
        return gameObject;
    }

    static Text Label(GameObject parent, string name)
    {
        return Add(name, parent).AddComponent<Text>();
    }

    static Button Tappable(GameObject parent, string name, Action onClick)
    {
        return Bind(Add(name, parent).AddComponent<Button>(), onClick);
    }

    static Button Bind(Button button, Action onClick)
    {
        // Binding the same button again replaces its handler.
        clicks[button] = onClick;
        return button;
    }

    /// <summary>
    /// The five ButtonStars scripts share no type, so their sprites are set by field name, as a scene
    /// file sets them.
    /// </summary>
    static void Stars<T>(GameObject button, Sprite silver, Sprite gold) where T : Component, new()
    {
        T stars = button.AddComponent<T>();
        // Each type must have public fields named exactly 'silver' and 'gold'.
        typeof(T).GetField("silver").SetValue(stars, silver);
        typeof(T).GetField("gold").SetValue(stars, gold);
    }

    static GameObject Star(string name, GameObject panel)
    {
        GameObject star = Add(name, panel);
        star.AddComponent<Animator>();
        return star;
    }

    static GameObject Trigger(string name, string tag, GameObject parent, float x)
    {
        GameObject trigger = Add(name, parent, true, x);
        trigger.tag = tag;
        // A bare Collider under the given tag is what Nearest finds for the enter, leave and hit
        // commands.
        trigger.AddComponent<Collider>();
        return trigger;
    }
}
