/*
 * Plays matches through the same typed commands a player's input would become, and checks the
 * lines that "show" prints or the text each command printed. StartMatch walks from a menu button
 * through customize to kick-off, and Goal scores one goal and waits out its aftermath. Player and
 * Kicking pick one player's line out of a show dump, and KicksSoon polls it over a few short
 * waits. Each test calls Start first, and a test may call it again to restart the game on the same
 * prefs file; the waits are timed so that panels, celebrations and delays have run out before the
 * next check.
 */
using System.Linq;
using Xunit;

/// <summary>Match play: kick-offs, kicks, goals, outs, the CPU, pause, power-ups and replays.</summary>
public class MatchTests : GameTest
{
    /// <summary>
    /// The exact text found in the output when the full-screen ad is called for; tests look for it
    /// in what a goal, the end of a match or a return to the menu printed.
    /// </summary>
    const string Ad = "AndroidJavaClass com.establish.striving.Kkoma.oPopupFull()";

    /// <summary>Menu button (onePlayerStart or twoPlayerStart), customize, play: a new round starts.</summary>
    string StartMatch(string menuButton = "onePlayerStart")
    {
        // Returns what the whole sequence printed, so a caller can check start-up messages such as
        // the replay recording starting.
        return Do("click MainMenuButtonsPanel " + menuButton, "wait 0.5", "click MainObj successcloseCustomize", "wait 0.5",
            "click MainObj startMatchFunction", "wait 1");
    }

    /// <summary>The ball enters a goal; 7 s lets the celebration and the 5 s goal block pass.</summary>
    string Goal(string goal = "RedKale") { return Do("touch SoccerBall " + goal, "wait 7"); }

    /// <summary>
    /// The trailing space keeps a name such as BluePlayer1 from matching a longer name that begins
    /// with it; First throws when no line matches, which fails the test.
    /// </summary>
    static string Player(string show, string name) { return show.Split('\n').First(l => l.StartsWith(name + " ")); }

    /// <summary>
    /// Depends on show ending a player's line with " kicking" while that player kicks.
    /// </summary>
    static bool Kicking(string show, string name) { return Player(show, name).EndsWith(" kicking"); }

    /// <summary>Kicking in any of three frames: the CPU lets go for one frame between kicks.</summary>
    bool KicksSoon(string name) { return Enumerable.Range(0, 3).Any(i => Kicking(Do("wait 0.02", "show"), name)); }

    [Fact]
    public void OnePlayerMatchIsWonWithFiveGoalsForFiftyGold()
    {
        // The nickname set here is the one the blue name label must show below.
        Start(("myUserNickName", "Ace"));
        StartMatch();
        string s = Show();
        Assert.Contains("playerinfo_Blue=Ace | playerinfo_Red=CPU", s);
        Assert.Contains("onePlayer_oneButtonMode", Panels(s));
        // In one-button mode holding the kick drives both blue players and no red one; the release
        // stops both.
        s = Do("click ControlButtonsPanel oneplayer_onebuttonmodeKickHold", "show");
        Assert.True(Kicking(s, "BluePlayer1") && Kicking(s, "BluePlayer2") && !Kicking(s, "RedPlayer1"));
        s = Do("click ControlButtonsPanel oneplayer_onebuttonmodeKickRelease", "show");
        Assert.False(Kicking(s, "BluePlayer1") || Kicking(s, "BluePlayer2"));

        // A ball in RedKale is a blue goal: the banner and the blue score below both say so.
        Assert.Contains("sound: basket", Do("touch SoccerBall RedKale", "wait 1"));
        s = Show();
        Assert.Contains("goalSprite=blueGoal", s);
        Assert.Contains("blueScoreLabel=1 | blueScoreLabelEnd=1 | redScoreLabel=0", s);
        // Together with the 1 s above, 7 s have passed since the goal, so the goal panel is gone
        // by the next show.
        Assert.Contains("sound: hakemDudukKisa", Do("wait 6"));
        s = Show();
        Assert.DoesNotContain("GoalPanel", Panels(s));
        Assert.Contains("ball (0.23, 5.85, 2) ", s); // red, who conceded, kicks off

        // Goals two to four bring the score to 4 - 0 while gold stays 0; only the fifth goal ends
        // the match and pays 50.
        for (int i = 2; i <= 4; i++) Goal();
        Assert.Contains("match: blue 4 - red 0, gold 0,", Show());
        string end = Goal();
        Assert.Contains("sound: macSonu", end);
        Assert.Contains(Ad, end);
        s = Show();
        Assert.Contains("EndGamePanel", Panels(s));
        Assert.Contains("BlueWins=blueWins", s);
        Assert.DoesNotContain("RedWins", s);
        Assert.Contains("match: blue 5 - red 0, gold 50,", s);
    }

    [Fact]
    public void CpuKicksTheBallInReachAfterItsDelayButNotInATwoPlayerMatch()
    {
        Start();
        StartMatch();
        Do("move SoccerBall 0 0.36 2", "wait 0.5"); // 1 in front of RedPlayer2, in the 10 s start delay
        Assert.False(KicksSoon("RedPlayer2"));
        // Counting the 1 s in StartMatch and the 0.5 s above, 10.5 s have passed since kick-off,
        // so the start delay is over.
        Do("wait 9");
        Assert.True(KicksSoon("RedPlayer2"));
        Do("move SoccerBall 0 0.36 4", "wait 0.5"); // behind RedPlayer2, 3.36 before RedPlayer1
        Assert.False(KicksSoon("RedPlayer2") || KicksSoon("RedPlayer1"));
        // No wait is needed here, since KicksSoon itself waits up to three times 0.02 s.
        Do("move SoccerBall 0 0.36 6.5");
        Assert.True(KicksSoon("RedPlayer1"));

        // The second Start restarts the game on the prefs file the first one used.
        Start();
        StartMatch("twoPlayerStart");
        string s = Show();
        Assert.Contains("twoPlayers_oneButtonMode", Panels(s));
        Assert.DoesNotContain("CPU", s);
        // Waiting 10 s first means a missing kick shows the CPU is off, not still in its start
        // delay.
        Do("wait 10", "move SoccerBall 0 0.36 2", "wait 0.5");
        Assert.False(KicksSoon("RedPlayer2"));
        // In a two-player match the red kick button drives both red players and no blue one.
        s = Do("click ControlButtonsPanel twoplayersRed_onebuttonmodeKickHold", "show");
        Assert.True(Kicking(s, "RedPlayer1") && Kicking(s, "RedPlayer2") && !Kicking(s, "BluePlayer1"));
    }

    [Fact]
    public void AnOutAfterABlueTouchIsRedsBallAndOtherwiseBlues()
    {
        Start();
        StartMatch();
        // BluePlayer2 touches the ball just before the out, so red gets the ball.
        Assert.Contains("sound: hakemDudukKisa", Do("touch SoccerBall BluePlayer2", "touch SoccerBall AutTrigger", "wait 0.5"));
        Assert.Contains("autSprite=redAut", Show());
        Do("wait 3");
        Assert.Contains("ball (0.23, 5.85, 2) ", Show()); // in front of RedPlayer2
        // Nobody touched the ball in this round: the blue touch of the last one does not count.
        Do("wait 1", "touch SoccerBall AutTrigger", "wait 0.5");
        Assert.Contains("autSprite=blueAut", Show());
        Do("wait 3");
        string s = Show();
        Assert.Contains("ball (0.23, 5.85, -2) ", s); // in front of BluePlayer2
        // Neither out changed the score.
        Assert.Contains("match: blue 0 - red 0,", s);
    }

    [Fact]
    public void EndlessModeShowsAnAdOnlyOnEverySeventhGoalOfASide()
    {
        Start(("endlessToggleStatus", 1));
        StartMatch();
        // With endless mode on, the goal limit is 500, so five goals do not end the match.
        Assert.Equal(500, Main.goalThreshold);
        foreach (string goal in new[] { "RedKale", "BlueKale" })
            for (int i = 1; i <= 7; i++) Assert.True(Goal(goal).Contains(Ad) == (i == 7), goal + " goal " + i);
        string s = Show();
        Assert.Contains("match: blue 7 - red 7,", s);
        Assert.DoesNotContain("EndGamePanel", Panels(s));
    }

    [Fact]
    public void PauseResumesRematchesAndLeavesTheMatch()
    {
        Start();
        StartMatch();
        string s = Do("touch SoccerBall RedKale", "wait 1", "key Escape", "wait 0.5", "show");
        Assert.Contains("time scale 0.75,", s); // no pause during the goal celebration
        Assert.DoesNotContain("InGamePanel", Panels(s));
        // 6.5 s after the goal the celebration is over, so Escape now pauses: time scale 0 and the
        // pause panel.
        s = Do("wait 5.5", "key Escape", "wait 0.5", "show");
        Assert.Contains("time scale 0,", s);
        Assert.Contains("InGamePanel", Panels(s));
        Assert.Contains("resumeButton=resume | rematchButton=rematch | menuButton=menu", s);
        // A second Escape resumes at time scale 1.
        s = Do("key Escape", "wait 0.5", "show");
        Assert.Contains("time scale 1,", s);
        Assert.DoesNotContain("InGamePanel", Panels(s));

        // An in-game rematch resets both scores to 0 and puts the ball in front of BluePlayer2.
        s = Do("key Escape", "wait 0.5", "click MainObj rematchButtonFunction_InGame", "wait 1", "show");
        Assert.Contains("match: blue 0 - red 0, gold 0, time scale 1,", s);
        Assert.Contains("blueScoreLabel=0 | blueScoreLabelEnd=0 | redScoreLabel=0", s);
        Assert.Contains("ball (0.23, 5.85, -2) ", s);
        Assert.DoesNotContain("InGamePanel", Panels(s));

        // Five goals end the match, as in the first test.
        for (int i = 0; i < 5; i++) Goal();
        s = Do("key Escape", "wait 0.5", "show"); // nor on the end screen
        Assert.Contains("BlueWins=blueWins", s);
        Assert.DoesNotContain("InGamePanel", Panels(s));
        // A rematch from the end screen clears the end panel and the blue-wins banner.
        s = Do("click MainObj rematchButtonFunction_EndGame", "wait 1", "show");
        Assert.Contains("match: blue 0 - red 0,", s);
        Assert.DoesNotContain("EndGamePanel", Panels(s));
        Assert.DoesNotContain("BlueWins", s);

        // The menu is left active when the player goes back to it soon after an in-game rematch.
        s = Do("key Escape", "wait 0.5", "click MainObj rematchButtonFunction_InGame", "wait 1",
            "key Escape", "wait 0.5", "click MainObj returnMenuinGame", "wait 2", "show");
        // Leaving for the menu prints the ad text.
        Assert.Contains(Ad, s);
        Assert.Equal("panels: MainMenuButtonsPanel", Panels(s));
        Assert.Contains("time scale 1,", s);
        // Both match-mode flags are cleared on the way back to the menu.
        Assert.False(Main._1player || Main.cpuMode);
        Do("key Escape", "wait 0.2"); // on the menu Escape asks to quit
        Assert.Contains("quitPanel", Panels(Show()));
    }

    [Fact]
    public void PowerUpsGrowTheTeamThatTouchedTheBallLastUntilTheNextRound()
    {
        Start();
        StartMatch();
        Do("wait 5.5"); // spawnTime 6 s into the round
        // Exactly one power-up line exists once the spawn time has passed.
        Assert.Single(Show().Split('\n'), l => l.StartsWith("powerUp "));
        // Blue touched the ball last, so picking up the power-up grows both blue players to 1.5
        // and leaves red at 1.
        string s = Do("touch SoccerBall BluePlayer1", "touch SoccerBall powerUp", "show");
        Assert.EndsWith("scale 1.5", Player(s, "BluePlayer1"));
        Assert.EndsWith("scale 1.5", Player(s, "BluePlayer2"));
        Assert.EndsWith("scale 1", Player(s, "RedPlayer1"));
        Assert.DoesNotContain("powerUp ", s);
        // The picked power-up is gone, and 6 s later a new one has spawned.
        Do("wait 6");
        Assert.Contains("powerUp ", Show());

        s = Do("touch SoccerBall RedKale", "wait 5.2", "show"); // the next round has started
        Assert.DoesNotContain("scale 1.5", s);
        Assert.DoesNotContain("powerUp ", s);
        // The next one, picked up before anyone touched the ball in this round, grows nobody.
        s = Do("wait 2", "touch SoccerBall powerUp", "show");
        Assert.DoesNotContain("scale 1.5", s);
    }

    [Fact]
    public void ReplaysRecordEachRoundAndPlayTheLastOne()
    {
        // Replays are switched on in the saved settings, so a match records.
        Start(("firstStartStatus", 1), ("replaysToggleStatus", 1), ("twoButtonsToggleStatus", 1));
        Assert.Contains("Everyplay: recording started", StartMatch());
        string during = Do("touch SoccerBall RedKale", "wait 1", "show");
        string after = Do("wait 6");
        int stopped = after.IndexOf("Everyplay: recording stopped");
        // Recording stops after the goal and starts again later in the same output, which the
        // index order checks; on failure the output is shown.
        Assert.True(stopped >= 0 && after.IndexOf("Everyplay: recording started") > stopped, after);
        // The watch button plays the last recording.
        Assert.Contains("Everyplay: playing the last recording", Do("click MainObj watchGoal"));
        // The replay button slides in with the goal banner.
        Assert.Contains("replayButton=replay", during);
    }

    [Fact]
    public void TheNextMatchAfterLeavingFromThePauseShowsTheNames()
    {
        Start();
        StartMatch();
        Do("key Escape", "wait 0.5", "click MainObj returnMenuinGame", "wait 3");
        StartMatch();
        // No nickname is saved, so the blue label shows YOU.
        Assert.Contains("playerinfo_Blue=YOU | playerinfo_Red=CPU", Show());
    }

    [Fact]
    public void AfterAMatchTheMenuReplayButtonFollowsTheSettingAgain()
    {
        Start(("firstStartStatus", 1), ("replaysToggleStatus", 1), ("twoButtonsToggleStatus", 1));
        // With replays on, the menu shows its replay button before any match.
        Assert.Contains("everyplayOpenButtonMainMenu=replays", Show());
        StartMatch();
        // Back from the match, the settings toggle turns replays off and Escape leaves the
        // settings.
        Do("key Escape", "wait 0.5", "click MainObj returnMenuinGame", "wait 1",
            "click MainObj settingsMenuIn", "click MainObj replaysToggleFunction", "key Escape", "wait 1");
        Assert.False(Main.replayMode);
        // With the setting off, the menu's replay button is no longer listed.
        Assert.DoesNotContain("everyplayOpenButtonMainMenu", Show());
    }
}
