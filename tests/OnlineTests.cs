/*
 * Drives the game's online flows end to end against a GameServer that each test instance starts on
 * its own loopback port, pointing serverUrl at it before any client start. The inherited Start, Do
 * and Show helpers run UI commands and return a text dump of the scene. Label, Open and Opponent
 * parse that dump, and Score reads the server's copy of a player's score over HTTP, so each test
 * can check client prefs against server state. Dispose stops the server before the inherited
 * cleanup runs, and tests that restart the server reuse the same port so serverUrl stays valid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The online part against the game-server stand-in, started on a free port for each test. The
/// player is Kerem (1000) unless a test says otherwise; the other seeded players are the opponents.
/// </summary>
public class OnlineTests : GameTest, IDisposable
{
    /// <summary>
    /// Starting score of each seeded nickname. Tests derive expected server scores from these: a
    /// loss by the local player leaves the opponent at its entry plus 25, and the leaderboard test
    /// sorts them into rows.
    /// </summary>
    static readonly Dictionary<string, int> seeded = new Dictionary<string, int> { ["Mehmet"] = 1250, ["Ayse"] = 1175, ["Kerem"] = 1000, ["Zeynep"] = 925, ["Emre"] = 875 };
    /// <summary>
    /// Seed file next to the test binaries; the restart test checks that the server never writes
    /// back to it.
    /// </summary>
    static readonly string seed = Path.Combine(AppContext.BaseDirectory, "players.json");
    /// <summary>
    /// Field initializers run before the constructor body, so the port is known when the server
    /// starts, and every restart in a test binds the same number.
    /// </summary>
    readonly int port = FreePort();
    GameServer server;

    public OnlineTests()
    {
        server = GameServer.Start(port, seed);
        serverUrl = "http://127.0.0.1:" + port + "/";
    }

    void IDisposable.Dispose()
    {
        server.Stop();
        Dispose();
    }

    /// <summary>
    /// Binding port 0 lets the OS choose an unused loopback port. The listener is stopped straight
    /// away, so the number is only reserved while this method runs.
    /// </summary>
    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>The player's score as the server keeps it.</summary>
    int Score(string nick)
    {
        using HttpClient c = new HttpClient();
        // Blocks on the GET of record?nick=..., parses the JSON body and returns its integer
        // "score" property; a missing property throws.
        return JsonDocument.Parse(c.GetStringAsync(serverUrl + "record?nick=" + nick).Result).RootElement.GetProperty("score").GetInt32();
    }

    /// <summary>
    /// Captures the text after "name=" that follows ": " or "| ", up to the next "|" or newline.
    /// For "| onlineCountLabel=4 | ..." it returns "4". With no match the group is empty, so the
    /// result is "".
    /// </summary>
    static string Label(string show, string name) { return Regex.Match(show, "[:|] " + name + "=([^|\n]*)").Groups[1].Value.Trim(); }

    /// <summary>
    /// Panels returns a line such as "panels: MainMenuButtonsPanel, joinRoomPanel"; dropping the
    /// prefix and splitting on ", " gives the two panel names.
    /// </summary>
    static string[] Open(string show) { return Panels(show).Substring("panels: ".Length).Split(", "); }

    /// <summary>
    /// Side 0 puts the local player on red, as the Red label checks in the match tests rely on.
    /// </summary>
    static bool Side0 { get { return PlayerPrefs.GetInt("currentSide") == 0; } }

    /// <summary>
    /// Reads the name on the side that is not local: blue on side 0, red otherwise.
    /// </summary>
    static string Opponent(string show) { return Label(show, Side0 ? "playerinfo_Blue" : "playerinfo_Red"); }

    /// <summary>Starts as Kerem with the gold given and picks room 1 from the room list.</summary>
    void Join(int gold, int endlessToggleStatus = 0)
    {
        Start(("myUserNickName", "Kerem"), ("currentGold_", gold), ("endlessToggleStatus", endlessToggleStatus));
        // The short wait lets the room list load from the server before room 1 is clicked.
        Do("click MainObj MuliplayerMenuIn", "click MainObj openRoomsButtonIn", "wait 0.5", "click \"Online Root\" mpRoom_1");
    }

    /// <summary>Five goals for the local player (red on side 0, blue on side 1) or the opponent.</summary>
    void Goals(bool mine)
    {
        // The target goal flips with both the side and whose goals are wanted. On side 0 the local
        // red player scores at BlueKale; on side 1 with mine true it is RedKale. Each 7-second
        // wait lets the goal play out before the next touch, and five goals end the match.
        for (int i = 0; i < 5; i++) Do("touch SoccerBall " + (Side0 == mine ? "BlueKale" : "RedKale"), "wait 7");
    }

    [Fact]
    public void RegisterPanelStoresATypedFreeNicknameOnly()
    {
        Start();
        Assert.Contains("FirstRegisterPanel", Open(Show()));
        // An empty nickname is not sent as a registration, so the register panel stays open.
        Do("type nicknameInput", "click \"Online Root\" registerNickName", "wait 0.5");
        Assert.Contains("FirstRegisterPanel", Open(Show()));
        // A nickname already held by a seeded player gets a server error, and nothing is written
        // to prefs.
        Do("type nicknameInput Mehmet", "click \"Online Root\" registerNickName", "wait 0.5");
        Assert.Contains("ServerErrorOccurred", Open(Show()));
        Assert.Equal("", PlayerPrefs.GetString("myUserNickName"));
        Do("type nicknameInput Ali", "click \"Online Root\" registerNickName", "wait 0.5");
        Assert.DoesNotContain("FirstRegisterPanel", Open(Show()));
        Assert.Equal("Ali", PlayerPrefs.GetString("myUserNickName"));
        // A fresh registration starts at 1000 on the server.
        Assert.Equal(1000, Score("Ali"));
    }

    [Fact]
    public void TheServerKeepsRegisteredPlayersAndResultsInItsFileAcrossRestarts()
    {
        // A unique temp file used as the server's store, so the runs share no state and the seed
        // is only read.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        string seedText = File.ReadAllText(seed);
        server.Stop();
        server = GameServer.Start(port, seed, file);
        Start();
        Do("type nicknameInput Ali", "click \"Online Root\" registerNickName", "wait 0.5");
        server.Stop();
        // Restarting between registering and playing proves that the registration survives in the
        // file.
        server = GameServer.Start(port, seed, file);

        Start(("currentGold_", 100));
        Do("click MainObj MuliplayerMenuIn", "click MainObj openRoomsButtonIn", "wait 0.5", "click \"Online Root\" mpRoom_1");
        string show = Do("wait 2.5", "show");
        // No nickname is passed to Start, yet the room shows the name registered earlier.
        Assert.Equal("Ali", Label(show, Side0 ? "playerinfo_Red" : "playerinfo_Blue"));
        string opponent = Opponent(show);
        // Leaving through the exit prompt reports a loss.
        Do("key Escape", "wait 0.5", "click MainObj quitInMultiplayerGame", "wait 1");
        server.Stop();
        // Restarting once more makes the scores below come from the file, not from server memory:
        // 1000 - 25 = 975 for the local player and the opponent's seed plus 25.
        server = GameServer.Start(port, seed, file);
        Assert.Equal(975, Score("Ali"));
        Assert.Equal(seeded[opponent] + 25, Score(opponent));
        Assert.Equal(seedText, File.ReadAllText(seed));
        File.Delete(file);
    }

    [Fact]
    public void AFailedNetCheckOpensTheFirstErrorAndTheRoomListTheConnectionError()
    {
        // A freshly freed port with nothing listening on it, so the client's net check fails.
        serverUrl = "http://127.0.0.1:" + FreePort() + "/";
        // GameTest.Start would close the first error itself: start as it does, without that.
        PlayerPrefs.path = prefsPath;
        PlayerPrefs.Reload();
        Program.Start(prefsPath, serverUrl);
        Assert.Contains("firstnetworkErrorPanel", Open(Do("wait 0.5", "show")));
        // After the first error is dismissed, opening the rooms shows the connection error in
        // place of the room list.
        string show = Do("click MainObj firstconnectionErrorFirstOut", "click MainObj MuliplayerMenuIn", "click MainObj openRoomsButtonIn", "wait 0.5", "show");
        Assert.Contains("networkErrorPanel", Open(show));
        Assert.DoesNotContain("joinRoomPanel", Open(show));
    }

    [Fact]
    public void RoomListShowsThePlayersOnlineInTheLastHour()
    {
        // Mehmet, Ayse and Kerem were seen within the hour; Zeynep is seen now.
        Start(("myUserNickName", "Zeynep"));
        Assert.Contains("MultiplayerPanel", Open(Do("click MainObj MuliplayerMenuIn", "wait 0.5", "show")));
        string show = Do("click MainObj openRoomsButtonIn", "wait 0.5", "show");
        // Exactly these two panels in this order: the room list opened without any error panel.
        Assert.Equal(new[] { "MainMenuButtonsPanel", "joinRoomPanel" }, Open(show));
        Assert.Equal("4", Label(show, "onlineCountLabel"));
    }

    [Fact]
    public void RoomOneNeedsAHundredGoldThenFindsAnOpponentAndStartsTheMatch()
    {
        // 99 gold is one short of room 1's fee, so the gold panel opens, no match starts and the
        // gold is untouched.
        Join(99);
        string show = Do("wait 0.5", "show");
        Assert.Contains("GoldClickPanel", Open(show));
        Assert.DoesNotContain("startingMultiplayerMatch", Open(show));
        Assert.Equal(99, PlayerPrefs.GetInt("currentGold_"));

        Join(100);
        Assert.Contains("startingMultiplayerMatch", Open(Do("wait 0.5", "show")));
        show = Do("wait 2", "show");
        // The fee is taken once the match starts: 100 - 100 = 0.
        Assert.Equal(0, PlayerPrefs.GetInt("currentGold_"));
        Assert.DoesNotContain("startingMultiplayerMatch", Open(show));
        Assert.Contains(Side0 ? "multiplayer_RedoneButtonMode" : "multiplayer_BlueoneButtonMode", Open(show));
        Assert.Equal("Kerem", Label(show, Side0 ? "playerinfo_Red" : "playerinfo_Blue"));
        // The opponent is any seeded player except the local one.
        Assert.Contains(Opponent(show), seeded.Keys.Where(n => n != "Kerem"));
    }

    [Fact]
    public void AWonMatchShowsVictoryPaysTheRoomAndTheNextMatchStartsFromTheEndScreen()
    {
        Join(100, 1); // endless is for quick matches: an online one still ends at 5
        string opponent = Opponent(Do("wait 2.5", "show"));
        Goals(true);
        string show = Do("wait 3", "show");
        Assert.Equal("VICTORY", Label(show, "MpEndStatusText_"));
        // The local side's rank shows the score before the match with the green gain, 1000 then "+
        // 25".
        Assert.Equal("1000[00ff00] + 25[-]", Label(show, Side0 ? "EndMultiRightRank_mp" : "EndMultiLeftRank_mp"));
        // The fee took 100 and the win paid 200: 100 - 100 + 200 = 200.
        Assert.Equal(200, PlayerPrefs.GetInt("currentGold_"));
        Assert.Equal(1025, Score("Kerem"));
        Assert.Equal(seeded[opponent] - 25, Score(opponent));

        show = Do("click MainObj MultiGoNextMatch", "wait 0.5", "show");
        Assert.Contains("startingMultiplayerMatch", Open(show));
        show = Do("wait 2", "show");
        // The next match charges the fee again: 200 - 100 = 100.
        Assert.Equal(100, PlayerPrefs.GetInt("currentGold_"));
        Assert.DoesNotContain("MultiEndGamePanel", Open(show));
        Assert.Contains("match: blue 0 - red 0", show);
        Assert.Equal(1, PlayerPrefs.GetInt("isMultiplayer_"));
    }

    [Fact]
    public void LeavingAMatchThroughTheExitPromptReportsALoss()
    {
        Join(100);
        // Escape during a match opens the exit prompt and does not leave straight away.
        Assert.Contains("areyousureexit", Open(Do("wait 2.5", "key Escape", "wait 0.5", "show")));
        string show = Do("click MainObj quitInMultiplayerGame", "wait 1", "show");
        Assert.Equal(new[] { "MainMenuButtonsPanel" }, Open(show));
        // Quitting costs 25 on the server: 1000 - 25 = 975.
        Assert.Equal(975, Score("Kerem"));
    }

    [Fact]
    public void LeaderboardListsTheBestPlayersFirst()
    {
        Start(("myUserNickName", "Kerem"));
        string show = Do("click MainObj leaderBoardFullMenuIn", "wait 0.5", "show");
        Assert.Contains("LeaderBoardFull", Open(show));
        // Expected rows are numbered from 1 in descending score, so the first row reads "1. " +
        // nick + " 1250", and there are five rows for five seeded players.
        string[] rows = seeded.OrderByDescending(p => p.Value).Select((p, i) => (i + 1) + ". " + p.Key + " " + p.Value).ToArray();
        Assert.Equal(rows, Enumerable.Range(0, 5).Select(i => Label(show, "leaderBoardRow" + i)));
    }

    [Fact]
    public void TheOpponentsRematchRequestCanBeAcceptedOrDeclined()
    {
        // 300 gold covers two fees: 300 - 100 for the lost match, then 100 more for the rematch,
        // leaving the 100 checked below.
        Join(300);
        string opponent = Opponent(Do("wait 2.5", "show"));
        Goals(false);
        // Leaving the end screen and waiting gives the opponent time to send its rematch request.
        string show = Do("click MainObj MultiEnds_OutFunction", "wait 4", "show");
        Assert.Contains("RematchRequestPanel", Open(show));
        Assert.Equal(opponent, Label(show, "rematchNameLabel"));

        show = Do("click \"Online Root\" acceptRematch", "wait 2.5", "show");
        Assert.DoesNotContain("RematchRequestPanel", Open(show));
        Assert.Equal(opponent, Opponent(show));
        Assert.Equal(100, PlayerPrefs.GetInt("currentGold_"));
        Goals(false);
        // The second end screen is captured before it is left, because the rank check at the end
        // reads it.
        string end = Show();

        // Declining the second request returns to the main menu with no further fee.
        show = Do("click MainObj MultiEnds_OutFunction", "wait 4", "click MainObj RematchRequestMenuOut", "wait 0.5", "show");
        Assert.Equal(new[] { "MainMenuButtonsPanel" }, Open(show));
        Assert.Equal(100, PlayerPrefs.GetInt("currentGold_"));
        // The second end screen shows the opponent's score before that match, not before the first.
        Assert.Equal((Score(opponent) - 25) + "[00ff00] + 25[-]", Label(end, Side0 ? "EndMultiLeftRank_mp" : "EndMultiRightRank_mp"));
    }

    [Fact]
    public void OnePlayerOneButtonHoldInAnOnlineMatchKicksTheBluePlayersItReleases()
    {
        Join(100);
        Do("wait 2.5");
        // The hold makes both blue players kick at the positions listed, and the release ends
        // every kick in the dump.
        string show = Do("click ControlButtonsPanel oneplayer_onebuttonmodeKickHold", "show");
        Assert.Contains("BluePlayer1 (0, 0.36, -7.36) scale 1 kicking", show);
        Assert.Contains("BluePlayer2 (0, 0.36, -3) scale 1 kicking", show);
        Assert.DoesNotContain("kicking", Do("click ControlButtonsPanel oneplayer_onebuttonmodeKickRelease", "show"));
    }

    [Fact]
    public void ARoomWhoseOpponentSearchFailsKeepsTheFee()
    {
        // The register panel closed with Escape: no nickname, so the server finds no opponent.
        Start(("currentGold_", 100));
        // Waiting 2.5 seconds lets the failed opponent search complete before the check.
        Do("key Escape", "wait 0.5", "click MainObj MuliplayerMenuIn", "click MainObj openRoomsButtonIn", "wait 0.5", "click \"Online Root\" mpRoom_1", "wait 2.5");
        Assert.Contains("ServerErrorOccurred", Open(Show()));
        // The fee is only taken when a match starts, so a failed search leaves the 100 gold.
        Assert.Equal(100, PlayerPrefs.GetInt("currentGold_"));
    }

    [Fact]
    public void ARematchRequestDoesNotInterruptTheNextMatch()
    {
        Join(200);
        Do("wait 2.5");
        Goals(false);
        // Straight from the end screen into room 1 again, before the old opponent asks.
        Do("click MainObj MultiEnds_OutFunction", "wait 0.5", "click MainObj MuliplayerMenuIn", "click MainObj openRoomsButtonIn", "wait 0.5", "click \"Online Root\" mpRoom_1", "wait 4");
        // 200 - 100 - 100 = 0 shows that the second room join started a match.
        Assert.Equal(0, PlayerPrefs.GetInt("currentGold_"));
        Assert.DoesNotContain("RematchRequestPanel", Open(Show()));
    }
}
