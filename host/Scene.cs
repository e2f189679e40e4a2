// The game's scene, built in code as the Unity editor would have saved it: the objects the scripts
// find by name or tag, their components, the inspector fields, and blank placeholder clips and
// sprites. Panels know their children, so that "show" lists only what a player would see.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Every panel in creation order; "show" lists the visible ones by name.
    /// </summary>
    public static readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Maps a child widget to its panel. Only one level is kept, and Show uses it to hide children
    /// whose panel is hidden.
    /// </summary>
    public static readonly Dictionary<GameObject, GameObject> parentOf = new Dictionary<GameObject, GameObject>();
    /// <summary>
    /// Every object made through Obj, in creation order; Show filters it into labels and sprites.
    /// </summary>
    static readonly List<GameObject> all = new List<GameObject>();

    /// <summary>
    /// Every scene object is created here so that it lands in the list that Show scans.
    /// </summary>
    static GameObject Obj(string name, string tag = "Untagged")
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        all.Add(g);
        return g;
    }

    /// <summary>
    /// Alpha and active state are set together: a new panel is either active at alpha 1 or inactive
    /// at alpha 0. Callers that want another mix change one of them afterwards.
    /// </summary>
    static GameObject Panel(string name, bool active = false)
    {
        GameObject g = Obj(name);
        g.AddComponent<UIWidget>().alpha = active ? 1f : 0f;
        g.SetActive(active);
        panels.Add(g);
        return g;
    }

    /// <summary>
    /// With a null panel the widget has no parent entry, so Show shows it whenever the widget
    /// itself is visible. The x and y given here feed Show's on-screen bounds.
    /// </summary>
    static T Child<T>(GameObject panel, string name, float x = 0f, float y = 0f) where T : UIWidget, new()
    {
        GameObject g = Obj(name);
        g.transform.position = new Vector3(x, y, 0f);
        if (panel != null) parentOf[g] = panel;
        return g.AddComponent<T>();
    }

    static GameObject Label(GameObject panel, string name, string text = "")
    {
        UILabel l = Child<UILabel>(panel, name);
        l.text = text;
        return l.gameObject;
    }

    static GameObject Sprite(GameObject panel, string name, string sprite = "", float x = 0f, float y = 0f)
    {
        UISprite s = Child<UISprite>(panel, name, x, y);
        s.spriteName = sprite;
        return s.gameObject;
    }

    /// <summary>
    /// A coin starts at zero scale, which Show's scale filter skips, so it stays unseen until
    /// something scales it up.
    /// </summary>
    static GameObject Coin(GameObject panel, string name)
    {
        GameObject g = Sprite(panel, name, "gold");
        g.transform.localScale = Vector3.zero;
        return g;
    }

    /// <summary>
    /// The index is appended to the name: "leaderBoardRow" with count 5 gives leaderBoardRow0
    /// through leaderBoardRow4.
    /// </summary>
    static GameObject[] Labels(GameObject panel, string name, int count, string text = "")
    {
        return Enumerable.Range(0, count).Select(i => Label(panel, name + i, text)).ToArray();
    }

    /// <summary>
    /// Each placeholder clip holds one mono sample at 44100 Hz.
    /// </summary>
    static AudioClip Clip(string name) { return AudioClip.Create(name, 1, 1, 44100, false); }

    /// <summary>
    /// All players share y 0.36 and differ only in z. The Rigidbody is also what Show reads to
    /// report a kick.
    /// </summary>
    static GameObject Player(string name, string tag, float z)
    {
        GameObject g = Obj(name, tag);
        g.transform.position = new Vector3(0f, 0.36f, z);
        g.AddComponent<Rigidbody>();
        g.AddComponent<BoxCollider>();
        g.AddComponent<PlayerController2>();
        return g;
    }

    /// <summary>
    /// These colliders are triggers, so they report contact without blocking the ball.
    /// </summary>
    static GameObject Trigger(string name, string tag, float z)
    {
        GameObject g = Obj(name, tag);
        g.transform.position = new Vector3(0f, 0f, z);
        g.AddComponent<BoxCollider>().isTrigger = true;
        return g;
    }

    /// <summary>Builds the scene; serverUrl is the game server's address for ApiClass_.</summary>
    public static void Build(string serverUrl)
    {
        // The three lists are emptied first, so a rebuild through the scene loader starts from
        // nothing rather than appending.
        panels.Clear();
        parentOf.Clear();
        all.Clear();

        GameObject mainObj = Obj("MainObj");
        MainScript m = mainObj.AddComponent<MainScript>();
        Customization c = mainObj.AddComponent<Customization>();
        // Both curves ease from 0 to 1 over one unit of time.
        m.easeCurveIn = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
        m.easeCurveOut = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);

        // The field.
        m._Top = Obj("SoccerBall");
        m._Top.transform.position = new Vector3(0.23f, 5.85f, -2f);
        m._Top.AddComponent<Rigidbody>();
        m._Top.AddComponent<BoxCollider>();
        m._Top.AddComponent<Renderer>();
        m._Top.AddComponent<ballStart>();
        // The ball's powerUps_ component is also kept on MainScript as u.
        m.u = m._Top.AddComponent<powerUps_>();
        Player("BluePlayer1", "bluePlayer", -7.36f);
        Player("BluePlayer2", "bluePlayer", -3f);
        Player("RedPlayer1", "redPlayer", 7.36f);
        Player("RedPlayer2", "redPlayer", 3f);
        Trigger("RedKale", "redKale", 9f);
        Trigger("BlueKale", "blueKale", -9f);
        // The trigger is first placed at z 0 and then moved to x 5.
        Trigger("AutTrigger", "aut", 0f).transform.position = new Vector3(5f, 0f, 0f);
        m.cam1_ = Obj("Camera1");
        m.cam1_.transform.position = new Vector3(0f, 12f, -14f);
        m.cam2_ = Obj("Camera2");
        m.cam2_.transform.position = new Vector3(-14f, 10f, 0f);
        m.cam3_ = Obj("Camera3");
        m.cam3_.transform.position = new Vector3(0f, 20f, 0f);
        m.soundSources_ = Obj("SoundSources");
        Obj("musicSource").AddComponent<AudioSource>();
        GameObject fx = Obj("effectSource", "effectSource");
        fx.AddComponent<AudioSource>();
        effectController e = fx.AddComponent<effectController>();
        e.coinSpendClip = Clip("coin_spending");
        e.clickClip = Clip("click");
        e.hakemDudukKisaClip = Clip("hakemDudukKisa");
        e.macSonuClip = Clip("macSonu");
        e.bigWinGoldClip = Clip("bigwingold");
        GameObject fxBall = Obj("effectSourceBall", "effectSourceBall");
        fxBall.AddComponent<AudioSource>();
        fxBall.AddComponent<effectControllerBall>().basketClip = Clip("basket");
        Obj("Everyplay").AddComponent<EveryplayRecButtons>();

        GameObject plugins = Obj("PluginDeposu");
        plugins.AddComponent<adsManager>();
        plugins.AddComponent<Player_AI>();
        crowdControl crowd = plugins.AddComponent<crowdControl>();
        crowd.redCrowd = new[] { Obj("RedCrowd") };
        crowd.blueCrowd = new[] { Obj("BlueCrowd") };
        crowd.redCrowd[0].AddComponent<Animator>();
        crowd.blueCrowd[0].AddComponent<Animator>();

        // The main menu and its screens.
        GameObject menu = Panel("MainMenuButtonsPanel", true);
        m.MainMenuButtonsPanel_ = menu;
        MainMenuScript mm = menu.AddComponent<MainMenuScript>();
        // The four tournament labels start inactive, so Show skips them until the game turns them
        // on.
        m.inProgressTournament = Labels(menu, "inProgressTournament", 4, "in progress");
        foreach (GameObject t in m.inProgressTournament) t.SetActive(false);
        m.everyplayOpenButtonMainMenu = Sprite(menu, "everyplayOpenButtonMainMenu", "replays");
        Sprite(menu, "goldSprite", "gold").tag = "goldSprite";
        // arrowBlue is the same object in both arrays. The arrows belong to no panel, so only
        // their own active state decides whether they show.
        mm.arrowsOnePlayer = new[] { Sprite(null, "arrowBlue", "arrow") };
        mm.arrowsTwoPlayers = new[] { mm.arrowsOnePlayer[0], Sprite(null, "arrowRed", "arrow") };
        foreach (GameObject a in mm.arrowsTwoPlayers) a.SetActive(false);
        // The chained assignment gives MainMenuScript and Customization the same panel object.
        mm.customizePanel = c.customizePanel = Panel("CustomizePanel");
        c.matchSettingsPanel = Panel("MatchSettingsPanel");
        mm.tournamentPanel = Panel("TournamentPanel");
        // One gold label sits on the main menu and one on the customize panel; Customization.Start
        // and startMultiplayerMatch both write the gold amount into every entry.
        c.goldBarLabels = new[] { Label(menu, "goldBarLabel"), Label(c.customizePanel, "goldBarLabelCustomize") };
        c.dummybluepivot = Obj("dummybluepivot");
        c.dummyblueguard = Obj("dummyblueguard");
        c.dummyredpivot = Obj("dummyredpivot");
        c.dummyredguard = Obj("dummyredguard");
        c.dummybluepivot.transform.position = new Vector3(-2f, 0f, -1f);
        c.dummyblueguard.transform.position = new Vector3(-1f, 0f, -1f);
        c.dummyredpivot.transform.position = new Vector3(1f, 0f, -1f);
        c.dummyredguard.transform.position = new Vector3(2f, 0f, -1f);

        // Unlike most panels, settings starts active but at alpha 0, so it is hidden from Show
        // until a tween raises the alpha.
        m.settingsPanel = Panel("SettingsPanel", true);
        m.settingsPanel.GetComponent<UIWidget>().alpha = 0f;
        foreach (string t in new[] { "musicToggleSprite", "effectsToggleSprite", "replaysToggleSprite", "twoButtonsToggleSprite", "endlessToggleSprite" })
            Sprite(m.settingsPanel, t, "toggle");
        m.everyplayOpenButtoninSetMenu = Sprite(m.settingsPanel, "everyplayOpenButtoninSetMenu", "replays");
        m.quitPanelObj = Panel("quitPanel");
        Label(m.quitPanelObj, "quittimercounter");

        m.dailyRewPanel = Panel("DailyRewardPanel");
        // A Unity UI canvas, not an NGUI widget: shown while active.
        m.dailyRewPanelCanvas = Obj("DailyRewardCanvas");
        m.dailyRewPanelCanvas.SetActive(false);
        panels.Add(m.dailyRewPanelCanvas);
        mm.dailyRewAmountLabel = Label(m.dailyRewPanel, "dailyRewAmountLabel");
        mm.dailyClaimButton = Sprite(m.dailyRewPanel, "dailyClaimButton", "claim");
        mm.dailyTakenSprite = Sprite(m.dailyRewPanel, "dailyTakenSprite", "taken");
        m.dailygoldSpriteWin = Coin(m.dailyRewPanel, "dailygoldSpriteWin");
        m.dailygoldSpriteWin2 = Coin(m.dailyRewPanel, "dailygoldSpriteWin2");
        m.dailygoldSpriteWin3 = Coin(m.dailyRewPanel, "dailygoldSpriteWin3");
        m.insuffPanel = Panel("InsufficientGoldPanel");
        m.insuffGoldinFormPanel = Panel("InsufficientGoldFormPanel");
        m.clickGoldPanel = Panel("GoldClickPanel");
        m.youcantrestartPanel = Panel("YouCantRestartPanel");
        m.needAmateurPanel = Panel("NeedAmateurPanel");
        m.needSeniorPanel = Panel("NeedSeniorPanel");
        m.tournamentSurePanel = Panel("TournamentSurePanel");
        m.countrypickPanel = Panel("CountryPickPanel");

        // The tournament bracket.
        GameObject fix = m.fixturPanel = Panel("FixturPanel");
        // The four flag rows have empty sprite names, which Show skips until a name is set.
        m.cflag_rows = Enumerable.Range(0, 4).Select(i => Sprite(fix, "cflag_row" + i)).ToArray();
        m.fiksturStartbuttonMatch1 = Sprite(fix, "fiksturStartbuttonMatch1", "start");
        m.fiksturStartbuttonMatch2 = Sprite(fix, "fiksturStartbuttonMatch2", "start");
        m.fiksturbackButton = Sprite(fix, "fiksturbackButton", "back");
        // The back button gets a collider of its own.
        m.fiksturbackButton.AddComponent<BoxCollider>();
        m.getRewardButton = Sprite(fix, "getRewardButton", "reward");
        m.getRewardText = Label(fix, "getRewardText");
        m.champLabel = Label(fix, "champLabel");
        m.runnerupLabel = Label(fix, "runnerupLabel");
        m.fixCupSprite = Sprite(fix, "fixCupSprite", "cup");
        m.getRewardText_afterEndTournament = Label(fix, "getRewardText_afterEndTournament");
        m.getRewardText_afterEndTournamentFirstLoss = Label(fix, "getRewardText_afterEndTournamentFirstLoss");
        m.getRewardText_afterEndTournamentSecLoss = Label(fix, "getRewardText_afterEndTournamentSecLoss");
        m.backMenuButtonAfterWin = Sprite(fix, "backMenuButtonAfterWin", "menu");
        m.startSecondMatchAfterFirstWininTournament = Sprite(fix, "startSecondMatchAfterFirstWininTournament", "next");
        m.getRewardAfterFirstLoseinTournament = Sprite(fix, "getRewardAfterFirstLoseinTournament", "reward");
        m.getRewardAfterSecondWininTournament = Sprite(fix, "getRewardAfterSecondWininTournament", "reward");
        m.getRewardAfterSecondLoseinTournament = Sprite(fix, "getRewardAfterSecondLoseinTournament", "reward");
        m.afterrewCount1 = Label(fix, "afterrewCount1");
        m.afterrewCount2 = Label(fix, "afterrewCount2");
        m.afterrewCount3 = Label(fix, "afterrewCount3");
        m.tournamentgoldSpriteWin = Coin(fix, "tournamentgoldSpriteWin");
        m.rewAfterAfter1 = Coin(fix, "rewAfterAfter1");
        m.rewAfterAfter2 = Coin(fix, "rewAfterAfter2");
        m.rewAfterAfter3 = Coin(fix, "rewAfterAfter3");
        // All eight bracket buttons start inactive.
        foreach (GameObject b in new[] { m.fiksturStartbuttonMatch1, m.fiksturStartbuttonMatch2, m.getRewardButton, m.backMenuButtonAfterWin,
            m.startSecondMatchAfterFirstWininTournament, m.getRewardAfterFirstLoseinTournament, m.getRewardAfterSecondWininTournament, m.getRewardAfterSecondLoseinTournament })
            b.SetActive(false);

        // The match.
        m.ingamePanel = Panel("InGamePanel");
        // Show drops sprites with |y| of 500 or more. At y 537, 638 and 740 these buttons stay
        // off-screen until they are moved below that bound.
        Sprite(m.ingamePanel, "resumeButton", "resume", 0f, 537f);
        Sprite(m.ingamePanel, "rematchButton", "rematch", 0f, 638f);
        Sprite(m.ingamePanel, "menuButton", "menu", 0f, 740f);
        // The player info labels have no panel and empty text, so they appear only once a match
        // writes the names.
        Label(null, "playerinfo_Blue");
        Label(null, "playerinfo_Red");
        // Index 0 of each array is the in-match score label and index 1 is the end-screen one,
        // both starting at "0".
        m.blueScoreStatusLabel = new[] { Label(null, "blueScoreLabel", "0"), Label(null, "blueScoreLabelEnd", "0") };
        m.redScoreStatusLabel = new[] { Label(null, "redScoreLabel", "0"), Label(null, "redScoreLabelEnd", "0") };
        m.backButtons = new[] { Sprite(null, "backButton", "back") };
        m.backButtons[0].AddComponent<BoxCollider>();
        // The ten control layouts are active panels at alpha 0, so showing one only needs an alpha
        // change.
        m.controlButtons = new[] { "onePlayer_oneButtonMode", "twoPlayers_oneButtonMode", "onePlayer_twoButtonsMode", "twoPlayers_TwoButtonsMode",
            "penaltyMode_oneButtonMode", "multiplayer_RedoneButtonMode", "multiplayer_RedtwoButtonsMode", "multiplayer_BlueoneButtonMode",
            "multiplayer_BluetwoButtonsMode", "cpuvscpuModeButtons" }.Select(n => Panel(n, true)).ToArray();
        foreach (GameObject b in m.controlButtons) b.GetComponent<UIWidget>().alpha = 0f;
        // ControlButtonsPanel is made with Obj, not Panel, so "show" never lists it.
        Obj("ControlButtonsPanel").AddComponent<PlayerButtonControls>();
        m.GoalPanelObj = Panel("GoalPanel");
        Sprite(m.GoalPanelObj, "goalSprite");
        m.AutPanelObj = Panel("AutPanel");
        Sprite(m.AutPanelObj, "autSprite");
        m.everyplayPanel = Panel("EveryplayPanel");
        // The replay panel has alpha 1 but stays inactive until activated. Its button at x 1200 is
        // beyond Show's 1000 bound until moved in.
        m.everyplayPanel.GetComponent<UIWidget>().alpha = 1f;
        Sprite(m.everyplayPanel, "replayButton", "replay", 1200f, -250f);
        m.endgamePanel = Panel("EndGamePanel");
        // The end-screen sprites sit between y 603 and 803, all past Show's bound of 500.
        Sprite(m.endgamePanel, "BlueWins", "blueWins", 0f, 700f);
        Sprite(m.endgamePanel, "RedWins", "redWins", 0f, 700f);
        Sprite(m.endgamePanel, "menuButtonEndGame", "menu", 0f, 803f);
        Sprite(m.endgamePanel, "rematchButtonEndGame", "rematch", 0f, 603f);
        Sprite(m.endgamePanel, "fbShareButtonEndGame", "share", 0f, 701f);
        m.endGameWinSprite1 = Coin(m.endgamePanel, "endGameWinSprite1");
        m.endGameWinSprite2 = Coin(m.endgamePanel, "endGameWinSprite2");
        m.endGameWinSprite3 = Coin(m.endgamePanel, "endGameWinSprite3");

        // Online.
        m.OnlinePanel = Panel("OnlinePanel");
        m.MuliplayerMenuPanel = Panel("MultiplayerPanel");
        m.joinRoomPanelObj = Panel("joinRoomPanel");
        m.startingMultiplayerMatchObj = Panel("startingMultiplayerMatch");
        m.leaderBoardFullPanel = Panel("LeaderBoardFull");
        m.MultiRematchRequestPanel = Panel("RematchRequestPanel");
        m.ServerErrorOccurredObj = Panel("ServerErrorOccurred");
        m.areyousureexitPanelObj = Panel("areyousureexit");
        m.netProblemDetectedPanel = Panel("netProblemDetected");
        m.networkErrorPanelObj = Panel("networkErrorPanel");
        m.firstnetworkErrorPanelObj = Panel("firstnetworkErrorPanel");
        m.firstRegisterScreenPanel = Panel("FirstRegisterPanel");
        GameObject mpEnd = m.MultiEndGamePanel = Panel("MultiEndGamePanel");
        foreach (string l in new[] { "MpEndStatusText_", "MpEndStatusText_S", "LeftLastStatusEndMatch", "RightLastStatusEndMatch",
            "EndMultiLeftNickSearchingPlayer_mp", "EndMultiLeftNickSearchingPlayer_mpS", "EndMultiLeftRank_mp", "EndMultiLeftRank_mpS",
            "EndMultiRightNickSearchingPlayer_mp", "EndMultiRightNickSearchingPlayer_mpS", "EndMultiRightRank_mp", "EndMultiRightRank_mpS" })
            Label(mpEnd, l);
        Sprite(mpEnd, "EndMultiplayerMatchBackground_", "background");
        m.endGameMultiWinSprite1 = Coin(mpEnd, "endGameMultiWinSprite1");
        m.endGameMultiWinSprite2 = Coin(mpEnd, "endGameMultiWinSprite2");
        m.endGameMultiWinSprite3 = Coin(mpEnd, "endGameMultiWinSprite3");
        // The two end-of-match dummies start inactive. Customization.Start still records their
        // positions at indexes 4 and 5.
        m.dummiesForMPEnd = new[] { Obj("dummyMPEndLeft"), Obj("dummyMPEndRight") };
        m.dummiesForMPEnd[0].transform.position = new Vector3(-3f, 0f, 0f);
        m.dummiesForMPEnd[1].transform.position = new Vector3(3f, 0f, 0f);
        foreach (GameObject d in m.dummiesForMPEnd) d.SetActive(false);

        ApiClass_ api = Obj("Online Root").AddComponent<ApiClass_>();
        api.serverUrl = serverUrl;
        // The nickname input is made with Obj, so its panel link is added by hand; it then shows
        // only while the register panel is visible.
        api.nicknameInput = Obj("nicknameInput");
        api.nicknameInput.AddComponent<UIInput>();
        parentOf[api.nicknameInput] = m.firstRegisterScreenPanel;
        api.onlineCountLabel = Label(m.joinRoomPanelObj, "onlineCountLabel");
        // Five leaderboard rows, leaderBoardRow0 through leaderBoardRow4, are filled by
        // ApiClass_.leaderBoard.
        api.leaderBoardLabels = Labels(m.leaderBoardFullPanel, "leaderBoardRow", 5);
        api.rematchNameLabel = Label(m.MultiRematchRequestPanel, "rematchNameLabel");
    }

    /// <summary>
    /// activeSelf is used, not the hierarchy state; objects without a UIWidget count as visible
    /// when active, and widgets also need alpha above 0.01.
    /// </summary>
    static bool Visible(GameObject g)
    {
        return g.activeSelf && (g.GetComponent<UIWidget>() == null || g.GetComponent<UIWidget>().alpha > 0.01f);
    }

    static string Pos(GameObject g)
    {
        return g.transform.position.ToString();
    }

    /// <summary>What a player would see: open panels, texts and sprites on them, the match.</summary>
    public static string Show()
    {
        List<string> lines = new List<string>();
        // Visible panels are listed in creation order.
        lines.Add("panels: " + string.Join(", ", panels.Where(Visible).Select(p => p.name)));
        // The bool test drops destroyed objects. Panels are listed apart, and a child is kept only
        // while its panel is visible.
        IEnumerable<GameObject> shown = all.Where(g => g && Visible(g) && !panels.Contains(g) && (!parentOf.ContainsKey(g) || Visible(parentOf[g])));
        // Labels with empty text are left out.
        lines.Add("labels: " + string.Join(" | ", shown.Where(g => g.GetComponent<UILabel>() != null && g.GetComponent<UILabel>().text != "")
            .Select(g => g.name + "=" + g.GetComponent<UILabel>().text)));
        // Sprites are kept only with a sprite name, x scale above 0.01, |y| under 500 and |x|
        // under 1000; a coin at scale 0 or a button at y 537 is skipped.
        lines.Add("sprites: " + string.Join(" | ", shown.Where(g => g.GetComponent<UISprite>() != null && g.GetComponent<UISprite>().spriteName != ""
            && g.transform.localScale.x > 0.01f && Mathf.Abs(g.transform.position.y) < 500f && Mathf.Abs(g.transform.position.x) < 1000f)
            .Select(g => g.name + "=" + g.GetComponent<UISprite>().spriteName)));
        // MainObj and its MainScript must exist, or the match line cannot be built.
        MainScript m = GameObject.Find("MainObj").GetComponent<MainScript>();
        lines.Add("match: blue " + m.blueTeamScore + " - red " + m.redTeamScore + ", gold " + PlayerPrefs.GetInt("currentGold_") + ", time scale " + Time.timeScale
            + ", camera " + PlayerPrefs.GetInt("currentCam_"));
        GameObject ball = GameObject.Find("SoccerBall");
        lines.Add("ball " + Pos(ball) + " last hit '" + ball.GetComponent<ballStart>().balllastHitTagName + "'");
        foreach (string p in new[] { "BluePlayer1", "BluePlayer2", "RedPlayer1", "RedPlayer2" })
        {
            GameObject g = GameObject.Find(p);
            // A kick is inferred from a nonzero angular velocity about x.
            bool kicking = g.GetComponent<Rigidbody>().angularVelocity.x != 0f;
            lines.Add(p + " " + Pos(g) + " scale " + g.transform.localScale.x + (kicking ? " kicking" : ""));
        }
        // One line is added for each active object tagged powerUp.
        lines.AddRange(GameObject.FindGameObjectsWithTag("powerUp").Select(g => "powerUp " + Pos(g)));
        return string.Join("\n", lines);
    }
}
