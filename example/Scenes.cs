// The scenes and prefabs of the game, built in code with the objects, names, children, components
// and field values that the scripts look up, in the start order their comments require.
using System;
using System.Linq;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Maps each name used by Application.LoadLevel, the scene command and
    /// UiTransitionController.NewScene to its builder; SceneArtists and SceneArtistsSprites differ
    /// only in the generator type passed to BuildPages.
    /// </summary>
    private static void RegisterScenes()
    {
        Scene("SceneLogo", BuildLogo);
        Scene("SceneIntro", BuildIntro);
        Scene("SceneLevelsGrid", BuildLevelsGrid);
        Scene("SceneLevels", () => BuildPages<LevelsMapGenerator>());
        Scene("SceneArtists", () => BuildPages<ArtistsMapGeneratorStrings>());
        Scene("SceneArtistsSprites", () => BuildPages<ArtistsMapGeneratorSprites>());
        Scene("SceneScores", BuildScores);
        Scene("LevelElectric2D", BuildLevelElectric2D);
        Scene("SceneScore", BuildResults);
        Scene("LevelPlat2D", BuildLevelPlat2D);
    }

    /// <summary>
    /// Loading a scene first empties the click-handler table, so Click finds only handlers of the
    /// scene being built, then builds it and adds a TransitionsController after the scene's own
    /// objects.
    /// </summary>
    private static void Scene(string name, Action build) => Engine.RegisterScene(name, () =>
    {
        Buttons.Clear();
        build();
        Make("TransitionsController").AddComponent<TransitionsController>();
    });

    private static void BuildLogo()
    {
        GameObject logo = Make("Logo");
        logo.AddComponent<Animator>().enabled = false;
        logo.AddComponent<NORNEVOLogoController>();
        // The logo scene has no buttons; it moves on through this transition to SceneIntro, with
        // AfterSec set to 7.
        var auto = Make("AutomatedTransition").AddComponent<AutomatedTransitionController>();
        auto.NewScene = "SceneIntro";
        auto.AfterSec = 7f;
    }

    private static void BuildIntro()
    {
        // The AudioSource is added before the two audio scripts on the same object; the clip comes
        // from the Songs/Placeholder resource.
        GameObject music = Make("AudioLooperController");
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioController>().SoundClip = Resources.Load("Songs/Placeholder", typeof(AudioClip)) as AudioClip;
        music.AddComponent<MusicSingleton02>();
        // One object holds both the achievements and leaderboard controllers; the results scene
        // builds the same object.
        GooglePlayServices();
        GameObject camera = Make("CameraController");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraIntroController>();

        Transform intro = Make("CanvasIntro").transform;
        Label("Disclaimer", intro, "").AddComponent<DiscVersion2Scene>();
        var guest = Label("Guest", intro, "Guest").AddComponent<GuestController>();
        Button(guest.gameObject, guest.MouseDown);
        // SignIn has no Text of its own; its Label child reading Sign in lets Click match it by
        // text through GetComponentInChildren.
        var signIn = Make("SignIn", intro).AddComponent<SignInButtonControllerIntro>();
        Label("Label", signIn.transform, "Sign in");
        Button(signIn.gameObject, signIn.OnClick);

        Transform menu = Make("CanvasMenu").transform;
        // A second object with the text Sign in: a click by that text takes whichever of the two
        // Engine.ActiveObjects lists first, while a click by SignIn or MainMenuSignIn picks one.
        var menuSignIn = Make("MainMenuSignIn", menu).AddComponent<SignInButtonControllerMainMenu>();
        Label("Label", menuSignIn.transform, "Sign in");
        Button(menuSignIn.gameObject, menuSignIn.OnClick);
        // Each menu entry is a label whose name and text are the same, so 'click Levels' opens
        // SceneLevelsGrid and 'click Platform' opens LevelPlat2D.
        SceneButton("Levels", menu, "SceneLevelsGrid");
        SceneButton("Emotions", menu, "SceneLevels");
        SceneButton("Scores", menu, "SceneScores");
        SceneButton("Artists", menu, "SceneArtists");
        SceneButton("ArtistsPages", menu, "SceneArtistsSprites");
        SceneButton("Platform", menu, "LevelPlat2D");
    }

    private static void BuildLevelsGrid()
    {
        // One label per emotion, named with the emotion as suffix and reading it, e.g.
        // SongsTagHappy reads Happy.
        foreach (string emotion in new[] { "Happy", "Calm", "Epic", "Crazy" })
            Label("SongsTag" + emotion, null, emotion);
        // Builds LevelsUIController > Panel, with a Title label and a UI Grid under the panel.
        Transform panel = Make("Panel", Make("LevelsUIController").transform).transform;
        Label("Title", panel, "Levels");
        Make("Grid", panel, true);
        GameObject message = Label("PaidOnlyMsg", null, "This level is in the paid version only");
        // The message is its own objectToDisable, so its MessageDisabler acts on the message
        // itself.
        message.AddComponent<MessageDisabler>().objectToDisable = message;
        Make("Generator").AddComponent<LevelsMapGridGenerator>();
        SceneButton("Back", null, "SceneIntro");
    }

    /// <summary>Pages side by side, built by the generator from a page prefab.</summary>
    private static void BuildPages<TGenerator>() where TGenerator : MonoBehaviour
    {
        Make("Generator").AddComponent<TGenerator>();
        // These scenes hold only the generator and a Back button to SceneIntro.
        SceneButton("Back", null, "SceneIntro");
    }

    private static void BuildScores()
    {
        // The panels start empty, and Show prints a Text only when it is not empty, so they appear
        // once a script fills them.
        Label("ScoresPanelLeft", null, "");
        Label("ScoresPanelRight", null, "");
        Label("ScoresPanelAvg", null, "");
        Make("Generator").AddComponent<LevelsScoresMapGenerator>();
        var share = Label("ShareAverage", null, "Share").AddComponent<TwitterShareAvgManager>();
        // Share is registered in Buttons, so a click runs TwitterShareAvgManager.Share directly
        // instead of Engine.Click.
        Button(share.gameObject, share.Share);
        SceneButton("Back", null, "SceneIntro");
    }

    private static void BuildResults()
    {
        GooglePlayServices();
        var ads = Label("WatchAd", null, "Watch a video").AddComponent<UnityAdsManager>();
        Button(ads.gameObject, ads.ShowRewardedAd);
        // ScoreText and Disclaimer start empty, so Show lists them only after their scripts set a
        // text.
        Label("ScoreText", null, "").AddComponent<ScoreSetter>();
        Label("Disclaimer", null, "").AddComponent<DiscScoreScene>();
        var twitter = Label("ShareTwitter", null, "Tweet").AddComponent<TwitterShareManager>();
        Button(twitter.gameObject, twitter.Share);
        var facebook = Label("ShareFacebook", null, "Share").AddComponent<FacebookShareManager>();
        Button(facebook.gameObject, facebook.Share);
        // Screenshot has no Buttons entry, so a click on it goes to Engine.Click.
        Label("Screenshot", null, "Screenshot").AddComponent<ScreenShotController>();
        var achievements = Label("Achievements", null, "Achievements").AddComponent<AchievementsShowManager>();
        Button(achievements.gameObject, achievements.ShowAchievements);
        var leaderboard = Label("Leaderboard", null, "Leaderboard").AddComponent<LeaderboardShowManager>();
        Button(leaderboard.gameObject, leaderboard.ShowLeaderBoard);
        SceneButton("Levels", null, "SceneLevelsGrid");
        SceneButton("Menu", null, "SceneIntro");
    }

    private static void BuildLevelElectric2D()
    {
        // ??= keeps the level picked in the grid; entered directly, as by 'scene LevelElectric2D',
        // it takes the first level element of Levels.xml in file order, not the lowest idRelease.
        GameConfig.CurrentLevelXml ??= LevelXmlParserElectric2D.GetAllLevelsProperties().First();
        Make("InitializerManager").AddComponent<InitializerManager>();
        GameObject deployer = Make("GameEventsDeployer");
        // The deployer's Awake sets audio.clip from the level's songResource, so the AudioSource
        // must be on the object before the deployer script is added.
        deployer.AddComponent<AudioSource>();
        deployer.AddComponent<GameEventsDeployerElectric2d>();
        Make("CameraBG").AddComponent<Camera>();
        GameObject camera = Make("CameraController");
        camera.transform.position = new Vector3(0, 0, -10);
        // With orthographicSize 12 the camera shows 24 world units of height, from 10 units back
        // on z.
        camera.AddComponent<Camera>().orthographicSize = 12f;
        camera.AddComponent<CameraEffectsElectric2D>();
        camera.AddComponent<CameraSmoothFollowElectric2D>();

        GameObject agent = Make("PlayerPathGenAgent");
        // The agent and the player both get trails that last 1.9 s.
        agent.AddComponent<TrailRenderer>().time = 1.9f;
        agent.AddComponent<PlayerManagerElectric2DGenAgent>();
        GameObject player = Make("Player");
        // The Player tag makes Show print this object's position.
        player.tag = "Player";
        player.AddComponent<MeshRenderer>();
        player.AddComponent<TrailRenderer>().time = 1.9f;
        player.AddComponent<PlayerManagerElectric2D>();

        AnimatedLabel("ScoreText").AddComponent<ScoreGUIManagerElectric2D>();
        AnimatedLabel("ComboText").AddComponent<ComboTextGUIHandler>();
        AnimatedLabel("BurstText").AddComponent<BurstModeTextManager>();
        AnimatedLabel("TerminationText").AddComponent<TerminationManager>();
        GameObject arrow = Make("TrackerArrow");
        arrow.AddComponent<SpriteRenderer>();
        // The arrow gets the follow camera, not CameraBG.
        arrow.AddComponent<TrackerArrow>().cam = camera.GetComponent<Camera>();
        Label("EndOfLevelMsg", null, "").AddComponent<EndOfLevelMsgController>();
        Label("TimeText", null, "").AddComponent<TimeGUIManager>();

        // The pause button sits in a screen corner, in pixels, away from the taps.
        GameObject pause = Label("PauseButton", null, "Pause");
        pause.transform.position = new Vector3(Screen.width - 40, Screen.height - 40, 0);
        GameObject resume = Label("ResumeButton", null, "Resume");
        resume.AddComponent<ResumeMenuManager>();
        // Quit is a scene button back to the grid; it and Resume are handed to the pause menu as
        // the objects it controls.
        GameObject quit = SceneButton("QuitButton", null, "SceneLevelsGrid");
        pause.AddComponent<PauseMenuManager>().MenuObjects = new[] { resume, quit };
    }

    private static void BuildLevelPlat2D()
    {
        // The platform mode plays the chosen level's song, else the first level's.
        GameConfig.CurrentLevelXml ??= LevelXmlParserElectric2D.GetAllLevelsProperties().First();
        GameObject deployer = Make("GameEventsDeployer");
        deployer.AddComponent<AudioSource>();
        // Plat2D uses the base deployer, whose CreateMapper makes a MusicToGameEventsMapperPlat2d;
        // it needs the AudioSource for the same reason as in Electric2D.
        deployer.AddComponent<GameEventsDeployer>();
        // The ground bands sit at y 10 and y 0, and the player starts at y 5, midway between them.
        Make("GroundUp").transform.position = new Vector3(0, 10, 0);
        Make("GroundDown").transform.position = Vector3.zero;
        Make("GameSetup").AddComponent<GameSetupInitializerPlat2D>();
        Make("GyroController").AddComponent<GyroController>();

        GameObject player = Make("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, 5, 0);
        player.AddComponent<MeshRenderer>();
        player.AddComponent<TrailRenderer>();
        // The player gets a BoxCollider, as each obstacle prefab does.
        player.AddComponent<BoxCollider>();
        player.AddComponent<PlayerManagerPlat2d>();

        // ImageCombo is a UI object, with its Image added before RewardImageHandler.
        GameObject combo = Make("ImageCombo", null, true);
        combo.AddComponent<Image>();
        combo.AddComponent<RewardImageHandler>();
        Label("ScoreText", null, "").AddComponent<ScoreGUIManagerPlat2D>();
        GameObject camera = Make("CameraController");
        // The camera starts level with the player at y 5, 10 units back.
        camera.transform.position = new Vector3(0, 5, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraEffectsPlat2D>();
        camera.AddComponent<ChaserManager>();
        SceneButton("Menu", null, "SceneIntro");
    }

    /// <summary>
    /// Setup calls this only while SongUIGrid cannot be loaded, so when Resources keeps its entries
    /// across Engine.Reset the prefabs are not made twice.
    /// </summary>
    private static void RegisterPrefabs()
    {
        GameObject songGrid = Prefab("SongUIGrid", true);
        Make("EmotionTag", songGrid.transform, true).AddComponent<Image>();
        Label("Label", songGrid.transform, "");
        SongButton(songGrid);

        GameObject song = Prefab("SongUI", true);
        // EmotionTag is made before Background, so in child order it is the first Image under a
        // song cell, the one Faded reads.
        Make("EmotionTag", song.transform, true).AddComponent<Image>();
        Make("Background", song.transform, true).AddComponent<Image>();
        Label("Label", song.transform, "");
        SongButton(song);

        // Each page prefab is a plain object holding a UI Panel with a Background image, a
        // container for its entries and its own page buttons.
        GameObject levelsPage = Prefab("LevelsUIController", false);
        Transform levelsPanel = Make("Panel", levelsPage.transform).transform;
        Make("Background", levelsPanel, true).AddComponent<Image>();
        Label("Title", levelsPanel, "");
        Make("Songs", levelsPanel, true);
        PageButtons(levelsPage);

        GameObject artistsPage = Prefab("ArtistsUIController", false);
        Transform artistsPanel = Make("Panel", artistsPage.transform).transform;
        Make("Background", artistsPanel, true).AddComponent<Image>();
        Make("Entries", artistsPanel, true);
        PageButtons(artistsPage);

        // ArtistUIString has a Background and an Info text, while ArtistUI has only a Label.
        GameObject artistString = Prefab("ArtistUIString", true);
        Make("Background", artistString.transform, true).AddComponent<Image>();
        Label("Info", artistString.transform, "");

        Label("Label", Prefab("ArtistUI", true).transform, "");

        // Obstacle prefabs loaded by name for the game events, each with a mesh and a box
        // collider; only HeightObs is tagged Obstacle, because Contains matches no other name in
        // the list.
        foreach (string name in new[] { "E2DObstacle", "HeightObs", "RotatingBox", "DropDownBox", "BoxStar" })
        {
            GameObject box = Prefab(name, false);
            box.AddComponent<MeshRenderer>();
            box.AddComponent<BoxCollider>();
            box.tag = name.Contains("HeightObs") ? "Obstacle" : "Untagged";
        }
    }

    /// <summary>
    /// Each page has its own Next and Previous, so that when a page first shows, its buttons' Start
    /// sees that page's index.
    /// </summary>
    private static void PageButtons(GameObject page)
    {
        foreach (string label in new[] { "Next", "Previous" })
        {
            // The button, its Arrow and its Label are all UI, and the label reads the button's
            // name, so Next and Previous can be clicked by either name or text.
            GameObject button = Make(label, page.transform, true);
            Make("Arrow", button.transform, true).AddComponent<Image>();
            Label("Label", button.transform, label);
            button.AddComponent<UiArtistsContainerController>();
        }
    }

    private static void SongButton(GameObject prefab)
    {
        // Both song cell prefabs get SongUIManager, which Faded checks to tell a level cell from
        // other labels, and a transition whose NewScene is LevelElectric2D.
        prefab.AddComponent<SongUIManager>();
        prefab.AddComponent<UiLevelsSongsTransitionController>().NewScene = "LevelElectric2D";
    }

    private static void GooglePlayServices()
    {
        GameObject services = Make("GooglePlayServices");
        services.AddComponent<AchievementsController>();
        services.AddComponent<LeaderboardController>();
    }

    private static GameObject Make(string name, Transform parent = null, bool isUi = false)
    {
        // UI objects get a RectTransform when they are made; others keep only the default
        // Transform.
        var go = new GameObject(name, isUi ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
        // With worldPositionStays false the local values stay as made; a null parent leaves the
        // object at the root.
        go.transform.SetParent(parent, false);
        return go;
    }

    private static GameObject Prefab(string path, bool isUi)
    {
        // The prefab is a live object named by its Resources path and registered under that path,
        // so Resources.Load can return it.
        GameObject prefab = Make(path, null, isUi);
        Resources.Register(path, prefab);
        return prefab;
    }

    private static GameObject Label(string name, Transform parent, string text)
    {
        GameObject go = Make(name, parent, true);
        // Each label is a UI object whose Text holds the given string, which Click matches and
        // Show prints.
        go.AddComponent<Text>().text = text;
        return go;
    }

    /// <summary>A text that its script animates, as InitializerManager expects.</summary>
    private static GameObject AnimatedLabel(string name)
    {
        GameObject go = Label(name, null, "");
        go.AddComponent<Animation>();
        return go;
    }

    private static GameObject SceneButton(string name, Transform parent, string scene)
    {
        // The text equals the name, so 'click NAME' finds it by name first; with no Buttons entry,
        // Click hands it to Engine.Click.
        GameObject go = Label(name, parent, name);
        go.AddComponent<UiTransitionController>().NewScene = scene;
        return go;
    }

    /// <summary>
    /// The indexer overwrites, so registering the same object again replaces its handler.
    /// </summary>
    private static void Button(GameObject go, Action handler) => Buttons[go] = handler;
}
