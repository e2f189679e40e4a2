/*
 * Checks that settings are written to PlayerPrefs on the first start and applied again on later
 * starts, by starting with preset prefs or toggling them through the menu, then reading the static
 * Main flags, audio sources, active cameras and the open-panel line. It also covers the three-step
 * camera cycle and Escape handling: the quit countdown on the menu and closing open panels one at
 * a time.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    [Fact]
    public void FirstStartWritesDefaultsAndRestoresThemOnTheNextStart()
    {
        Start();
        Assert.Equal(1, PlayerPrefs.GetInt("twoButtonsToggleStatus"));
        Assert.True(Main.oneButtonMode);
        Assert.False(Main.replayMode);
        Assert.Equal(5, Main.goalThreshold);
        Assert.DoesNotContain("SettingsPanel", Panels(Show()));

        // A 1 in the music and effect prefs disables their audio sources. A 0 in
        // twoButtonsToggleStatus clears oneButtonMode, endless mode raises goalThreshold from 5 to
        // 500, and camera index 2 selects Camera3.
        Start(("musicToggleStatus", 1), ("effectToggleStatus", 1), ("replaysToggleStatus", 1), ("twoButtonsToggleStatus", 0), ("endlessToggleStatus", 1), ("currentCam_", 2));
        Assert.False(GameObject.Find("musicSource").GetComponent<AudioSource>().enabled);
        Assert.False(GameObject.FindWithTag("effectSource").GetComponent<AudioSource>().enabled);
        Assert.True(Main.replayMode);
        Assert.False(Main.oneButtonMode);
        Assert.True(Main.endlessMode);
        Assert.Equal(500, Main.goalThreshold);
        Assert.True(GameObject.Find("Camera3") && !GameObject.Find("Camera1"));
    }

    [Fact]
    public void SettingsTogglesAreKeptAcrossARestart()
    {
        Start();
        Do("click MainObj settingsMenuIn", "wait 0.5");
        Assert.Contains("SettingsPanel", Panels(Show()));
        // Each toggle flips its default, so the restart below must show the flipped values read
        // back from prefs.
        Do("click MainObj musicToggleFunction", "click MainObj effectToggleFunction", "click MainObj replaysToggleFunction",
            "click MainObj twoButtonsToggleFunction", "click MainObj endlessToggleFunction", "key KeypadPlus", "key Escape", "wait 0.5");
        Assert.DoesNotContain("SettingsPanel", Panels(Show()));

        Start();
        Assert.False(GameObject.Find("musicSource").GetComponent<AudioSource>().enabled);
        Assert.False(GameObject.FindWithTag("effectSourceBall").GetComponent<AudioSource>().enabled);
        Assert.True(Main.replayMode);
        Assert.False(Main.oneButtonMode);
        Assert.True(Main.endlessMode);
    }

    [Fact]
    public void ChangeCamStepsThroughTheThreeViewsAndKeepsTheChoice()
    {
        Start();
        Do("click MainObj ChangeCam");
        Assert.True(GameObject.Find("Camera2") && !GameObject.Find("Camera1"));
        // The sound sources follow the chosen camera along z.
        Assert.Equal(GameObject.Find("Camera2").transform.position.z, GameObject.Find("SoundSources").transform.position.z);
        Do("click MainObj ChangeCam");
        Assert.Equal(2, PlayerPrefs.GetInt("currentCam_"));
        Start();
        Assert.True(GameObject.Find("Camera3") && !GameObject.Find("Camera2"));
        Do("click MainObj ChangeCam");
        Assert.True(GameObject.Find("Camera1") && !GameObject.Find("Camera3"));
        // The cycle wraps from index 2 back to 0, Camera1.
        Assert.Equal(0, PlayerPrefs.GetInt("currentCam_"));
    }

    [Fact]
    public void EscapeOnTheMenuCountsDownAndASecondEscapeQuits()
    {
        Start();
        // The first Escape opens the quit prompt; quitBackFunction cancels it, and waiting 6
        // seconds shows that the cancelled countdown never quits.
        Do("key Escape", "wait 1", "click MainObj quitBackFunction", "wait 6");
        Assert.False(Main.quitFlag);
        Assert.DoesNotContain("App quit", Do("key Escape", "wait 0.2"));
        Assert.Contains("quitPanel", Panels(Show()));
        Assert.Contains("quittimercounter=3", Show());
        Assert.False(EngineLoop.quitRequested);
        Do("wait 1.5");
        Assert.Contains("quittimercounter=2", Show());
        // A second Escape while the countdown runs quits at once.
        string quit = Do("key Escape");
        Assert.Contains("App quit", quit);
        Assert.True(EngineLoop.quitRequested);
    }

    [Fact]
    public void EscapeClosesTheTopOpenPanelInTheOrderOfUpdate()
    {
        Start();
        Do("click MainObj settingsMenuIn", "click MainObj dailyRewPanelOpen", "click MainObj inGoldPanelOpen", "wait 0.5");
        Assert.Contains("GoldClickPanel", Panels(Show()));
        // Escape closes the most recently opened panel first: the gold panel, then both daily
        // reward panels, then settings, and at no step does it start the quit countdown.
        Do("key Escape", "wait 0.5");
        Assert.Equal("panels: MainMenuButtonsPanel, SettingsPanel, DailyRewardPanel, DailyRewardCanvas", Panels(Show()));
        Do("key Escape", "wait 0.5");
        Assert.Equal("panels: MainMenuButtonsPanel, SettingsPanel", Panels(Show()));
        Do("key Escape", "wait 0.5");
        Assert.Equal("panels: MainMenuButtonsPanel", Panels(Show()));
        Assert.False(Main.quitFlag);
    }
}
