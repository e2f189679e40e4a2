/*
 * Tests the menus around tournaments, gold and the daily reward by the player's own clicks,
 * checking panels, sprite and label lines from show, and the gold saved in PlayerPrefs. Fresh
 * gives each case a new save holding only the prefs it passes. The tournament cases follow one
 * path: EnterTier1AndPick pays and picks a country, Kickoff goes from a bracket or result button
 * to kick-off, and FiveGoals ends a match for one side. The gold numbers are traced through the
 * fees and rewards that the assertions show: 100 to enter tier one, 300 for tier two, and rewards
 * of 150, 100 and 20.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Takes the first line of a show dump that starts with head; First throws when there is none,
    /// which fails the test.
    /// </summary>
    static string Line(string show, string head) { return show.Split('\n').First(l => l.StartsWith(head)); }
    static string Sprites(string show) { return Line(show, "sprites:"); }
    static string Labels(string show) { return Line(show, "labels:"); }
    /// <summary>
    /// Reads the saved gold straight from PlayerPrefs rather than from the gold label.
    /// </summary>
    static int Gold { get { return PlayerPrefs.GetInt("currentGold_"); } }

    /// <summary>Starts on a new save: no PlayerPrefs but the ones given.</summary>
    void Fresh(params (string key, object value)[] prefs)
    {
        // Without the delete, Start would reload the prefs file as an earlier Start in the same
        // test left it.
        File.Delete(prefsPath);
        Start(prefs);
    }

    void EnterTier1AndPick()
    {
        // Country 5 is picked, and the 1.5 s wait outlasts the bracket's delay before its start
        // button shows.
        Do("click MainMenuButtonsPanel playerTournamentMode", "wait 0.5", "click MainObj tournament_1", "wait 0.5",
            "click MainObj countrySelect 5", "wait 1.5");
    }

    /// <summary>From the bracket's (or result's) button through customize to kick-off.</summary>
    void Kickoff(string button)
    {
        // Only 0.5 s is waited after kick-off, half of what StartMatch in the match tests waits.
        Do("click " + button, "wait 0.5", "click MainObj successcloseCustomize", "wait 0.5", "click MainObj startMatchFunction", "wait 0.5");
    }

    /// <summary>Five goals in the given goal; canGoal is blocked 5 s after each.</summary>
    void FiveGoals(string goal)
    {
        // Each 7 s wait outlasts the 5 s block, so every touch counts as a goal.
        for (int i = 0; i < 5; i++) Do("touch SoccerBall " + goal, "wait 7");
    }

    [Fact]
    public void TournamentEntryTakesTheFeeOrOpensAPanelAndTiersUnlockInOrder()
    {
        // 99 gold is one short of the 100 tier-one fee, so the gold panel opens and nothing is
        // taken.
        Fresh(("currentGold_", 99));
        Do("click MainMenuButtonsPanel playerTournamentMode", "wait 0.5", "click MainObj tournament_1", "wait 0.5");
        Assert.Contains("InsufficientGoldPanel", Panels(Show()));
        Assert.Equal(99, Gold);
        // Tier two needs tier one completed, and tier three needs tier two.
        Do("key Escape", "wait 0.5", "click MainObj tournament_2", "wait 0.5");
        Assert.Contains("NeedAmateurPanel", Panels(Show()));
        Do("key Escape", "wait 0.5", "click MainObj tournament_3", "wait 0.5");
        Assert.Contains("NeedSeniorPanel", Panels(Show()));

        // With tier one done and 100 gold, tier three still needs tier two, and tier two costs
        // more than 100.
        Fresh(("currentGold_", 100), ("tournament_1completed_1time", 1));
        Do("click MainMenuButtonsPanel playerTournamentMode", "wait 0.5", "click MainObj tournament_3", "wait 0.5");
        Assert.Contains("NeedSeniorPanel", Panels(Show()));
        Do("key Escape", "wait 0.5", "click MainObj tournament_2", "wait 0.5");
        Assert.Contains("InsufficientGoldPanel", Panels(Show()));
        Do("key Escape", "wait 0.5", "click MainObj tournament_1", "wait 0.5");
        string show = Show();
        // Entering tier one takes all 100 gold, opens the country pick, and saves 1 as the current
        // tournament.
        Assert.Equal("panels: MainMenuButtonsPanel, CountryPickPanel", Panels(show));
        Assert.Contains("goldBarLabel=0", Labels(show));
        Assert.Equal(0, Gold);
        Assert.Equal(1, PlayerPrefs.GetInt("whichTournament"));
    }

    [Fact]
    public void ACountryPickOpensTheBracketWithTheFlagsAndTheStartButtonASecondLater()
    {
        Fresh(("currentGold_", 100));
        Do("click MainMenuButtonsPanel playerTournamentMode", "wait 0.5", "click MainObj tournament_1", "wait 0.5", "click MainObj countrySelect 5", "wait 0.5");
        string show = Show();
        Assert.Equal("panels: MainMenuButtonsPanel, FixturPanel", Panels(show));
        // The regex collects the four flag names of the bracket rows: the first is the picked
        // country's code, and all four differ.
        string[] flags = Regex.Matches(Sprites(show), @"cflag_row\d=(\w+)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(4, flags.Length);
        Assert.Equal(Main.countriesIOC[5], flags[0]);
        Assert.Equal(4, flags.Distinct().Count());
        // The start button is absent 0.5 s after the pick and present 0.6 s later.
        Assert.DoesNotContain("fiksturStartbuttonMatch1", Sprites(show));
        Do("wait 0.6");
        Assert.Contains("fiksturStartbuttonMatch1=start", Sprites(Show()));
    }

    [Fact]
    public void TheTierOneChampionIsPaidTheSecondWinRewardAndUnlocksTierTwo()
    {
        // From 500 gold the 100 fee leaves 400, the figure checked before the reward is claimed.
        Fresh(("currentGold_", 500));
        EnterTier1AndPick();
        Kickoff("MainObj fiksturstartmatch1");
        FiveGoals("RedKale");
        string show = Show();
        Assert.Contains("FixturPanel", Panels(show));
        Assert.Contains("startSecondMatchAfterFirstWininTournament=next", Sprites(show));

        Kickoff("MainObj startSecondMatchAfterFirstWin");
        // The second match starts again at 0 - 0.
        Assert.Equal("blue 0 - red 0", Regex.Match(Show(), @"blue \d+ - red \d+").Value);
        FiveGoals("RedKale");
        show = Show();
        Assert.Contains("getRewardAfterSecondWininTournament=reward", Sprites(show));
        Assert.Contains("afterrewCount2=150", Labels(show));
        Assert.Equal(400, Gold);

        Do("click MainObj getRewardAfterSecondWin", "wait 3");
        // The 150 reward brings the gold to 550, and the tournament is saved as completed and no
        // longer in progress.
        Assert.Equal(550, Gold);
        Assert.Equal("panels: MainMenuButtonsPanel", Panels(Show()));
        Assert.Equal(0, PlayerPrefs.GetInt("is_in_tournament"));
        Assert.Equal(1, PlayerPrefs.GetInt("tournament_1completed_1time"));
        Do("click MainMenuButtonsPanel playerTournamentMode", "wait 0.5", "click MainObj tournament_2", "wait 0.5");
        Assert.Contains("CountryPickPanel", Panels(Show()));
        // Tier two is now open, and its fee takes 550 down to 250, so it costs 300.
        Assert.Equal(250, Gold);
    }

    [Fact]
    public void AFirstMatchLossOffersTheConsolationAndItsClaimPaysIt()
    {
        Fresh(("currentGold_", 100), ("endlessToggleStatus", 1)); // a tournament match ends at 5 all the same
        EnterTier1AndPick();
        Kickoff("MainObj fiksturstartmatch1");
        // Goals in BlueKale are red goals, so the player loses the first match.
        FiveGoals("BlueKale");
        string show = Show();
        Assert.Contains("getRewardAfterFirstLoseinTournament=reward", Sprites(show));
        Assert.Contains("afterrewCount1=20", Labels(show));
        Do("click MainObj getRewardAfterFirstLose", "wait 3");
        // 100 minus the 100 fee plus the 20 consolation leaves 20 gold, and tier one is not marked
        // completed.
        Assert.Equal(20, Gold);
        Assert.Equal("panels: MainMenuButtonsPanel", Panels(Show()));
        Assert.Equal(0, PlayerPrefs.GetInt("is_in_tournament"));
        Assert.Equal(0, PlayerPrefs.GetInt("tournament_1completed_1time"));
    }

    [Fact]
    public void LeavingATournamentMatchAsksFirstAndItCannotBeRestarted()
    {
        Fresh(("currentGold_", 100));
        EnterTier1AndPick();
        Kickoff("MainObj fiksturstartmatch1");
        Do("key Escape", "wait 0.5", "click MainObj returnMenuinGame", "wait 0.5");
        // Leaving a tournament match first opens the confirm panel over the pause panel.
        Assert.Equal("panels: TournamentSurePanel, InGamePanel", Panels(Show()));
        Do("key Escape", "wait 0.5", "click MainObj rematchButtonFunction_InGame", "wait 0.5");
        // A rematch is refused with its own panel.
        Assert.Equal("panels: YouCantRestartPanel, InGamePanel", Panels(Show()));
        // Confirming the leave returns to the menu with the one-player flag cleared.
        Do("key Escape", "wait 0.5", "click MainObj returnMenuinGame", "wait 0.5", "click MainObj tournamentSureQuitCloseLEAVEGAME", "wait 1");
        Assert.Equal("panels: MainMenuButtonsPanel", Panels(Show()));
        Assert.False(Main._1player);
    }

    [Fact]
    public void TheDailyRewardIsPaidOnceADayAndThePanelClosesItself()
    {
        Fresh(("currentGold_", 10));
        Do("click MainObj dailyRewPanelOpen", "wait 0.5");
        string show = Show();
        Assert.Contains("dailyClaimButton=claim", Sprites(show));
        Assert.Contains("dailyRewAmountLabel=100", Labels(show));
        // Claiming twice in a row pays the 100 only once: 10 becomes 110, and the panel closes by
        // itself.
        Do("click MainMenuButtonsPanel dailyClaim", "click MainMenuButtonsPanel dailyClaim", "wait 3");
        Assert.Equal(110, Gold);
        Assert.Equal("panels: MainMenuButtonsPanel", Panels(Show()));

        // The same day, the panel shows the taken mark and no claim button, and the gold stays
        // 110.
        Do("click MainObj dailyRewPanelOpen", "wait 0.5", "click MainMenuButtonsPanel dailyClaim", "wait 3");
        show = Show();
        Assert.Contains("dailyTakenSprite=taken", Sprites(show));
        Assert.DoesNotContain("dailyClaimButton", Sprites(show));
        Assert.Equal(110, Gold);

        // Start without Fresh keeps the save, and setting the reward date to yesterday makes the
        // claim button come back.
        Start(("dailyRewardDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")));
        Do("click MainObj dailyRewPanelOpen", "wait 0.5");
        Assert.Contains("dailyClaimButton=claim", Sprites(Show()));
    }

    [Fact]
    public void GoldPanelsMoveTheDummiesAwayAndPutThemBack()
    {
        Fresh();
        Customization c = Main.GetComponent<Customization>();
        GameObject[] dummies = new[] { c.dummybluepivot, c.dummyblueguard, c.dummyredpivot, c.dummyredguard }.Concat(Main.dummiesForMPEnd).ToArray();
        string[] before = dummies.Select(d => d.transform.position.ToString()).ToArray();
        // Each pair opens a gold panel and closes it, one by Escape and one by its close button.
        foreach (string[] openClose in new[] { new[] { "inGoldPanelOpen", "key Escape" }, new[] { "insuffGold_formOpen", "click MainObj insuffGold_formClose" } })
        {
            Do("click MainObj " + openClose[0], "wait 0.5");
            // While a panel is open, every dummy sits at x 1000 or beyond.
            Assert.All(dummies, d => Assert.True(d.transform.position.x >= 1000f));
            Do(openClose[1], "wait 0.5");
            // After closing, every dummy is back exactly where it was, compared by its printed
            // position.
            Assert.Equal(before, dummies.Select(d => d.transform.position.ToString()).ToArray());
            Assert.Equal("panels: MainMenuButtonsPanel", Panels(Show()));
        }
    }

    [Fact]
    public void InProgressMarksShowOnlyWhileInATournament()
    {
        // In tournament 3, marks 0 and 3 are shown and mark 1 is not.
        Fresh(("is_in_tournament", 1), ("whichTournament", 3));
        string labels = Labels(Show());
        Assert.Contains("inProgressTournament0=", labels);
        Assert.Contains("inProgressTournament3=", labels);
        Assert.DoesNotContain("inProgressTournament1=", labels);

        Fresh(("is_in_tournament", 0), ("whichTournament", 2), ("currentGold_", 100));
        // Not in a tournament, neither the menu nor the tournament screen shows marks, whatever
        // tournament was saved last.
        Assert.DoesNotContain("inProgressTournament", Labels(Show()));
        Do("click MainMenuButtonsPanel playerTournamentMode", "wait 0.5");
        Assert.DoesNotContain("inProgressTournament", Labels(Show()));
        Do("click MainObj tournament_1", "wait 0.5");
        labels = Labels(Show());
        // Entering tier one brings marks 0 and 1, not the 2 saved before.
        Assert.Contains("inProgressTournament0=", labels);
        Assert.Contains("inProgressTournament1=", labels);
        Assert.DoesNotContain("inProgressTournament2=", labels);
    }

    [Fact]
    public void TheRunnerUpIsPaidTheSecondLossReward()
    {
        Fresh(("currentGold_", 100));
        EnterTier1AndPick();
        Kickoff("MainObj fiksturstartmatch1");
        FiveGoals("RedKale");
        Kickoff("MainObj startSecondMatchAfterFirstWin");
        FiveGoals("BlueKale");
        // The extra 8 s lets the result after the lost final come up.
        string show = Do("wait 8", "show");
        Assert.Contains("afterrewCount3=100", Labels(show));
        Do("click MainObj getRewardAfterSecondLose", "wait 3");
        // The 100 fee leaves 0, and the 100 runner-up reward brings the gold back to 100.
        Assert.Equal(100, Gold);
        Assert.Equal("panels: MainMenuButtonsPanel", Panels(Show()));
        Assert.Equal(0, PlayerPrefs.GetInt("is_in_tournament"));
    }
}
