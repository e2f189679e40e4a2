/*
 * Runs the game's online features as coroutines that fetch JSON over WWW from serverUrl. Each
 * reply goes through answer(), which returns the parsed object only when the request succeeded and
 * "status" is "1". The public methods are the entry points that buttons and MainScript call, and
 * each one starts a coroutine by its string name. findOpponent fills opponentName, opponentScores
 * and selectedOpponentHomeArrayId. startMultiplayerMatch, endGameFunction, score and the rematch
 * methods read them later, so a search has to finish before a rematch or a result is sent. The
 * room, the side and the gold are kept in PlayerPrefs under lastJoinedRoomId, currentSide and
 * currentGold_.
 */
using UnityEngine;
using System.Collections;
using LitJson;

/// <summary>
/// The online part: talks JSON over WWW to the game's server at serverUrl. Every answer is an object
/// with "status" ("1" when done); a request that fails opens the server error panel.
/// </summary>
public class ApiClass_ : MonoBehaviour
{
    public string serverUrl = string.Empty;
    public GameObject nicknameInput, onlineCountLabel, rematchNameLabel;
    public GameObject[] leaderBoardLabels;
    public int myCurrentlyScore;
    /// <summary>
    /// Both arrays start empty and are replaced on each opponent search; reading them before a
    /// first search indexes an empty array.
    /// </summary>
    public string[] opponentName = new string[0];
    public int[] opponentScores = new int[0];
    public int selectedOpponentHomeArrayId;
    public float searchingTime = 2f;
    public float rematchRequestTime = 3f;

    /// <summary>
    /// MainObj is looked up again on every call rather than cached.
    /// </summary>
    MainScript m()
    {
        return GameObject.Find("MainObj").GetComponent<MainScript>();
    }

    string nick()
    {
        // The saved nickname is URL-escaped; before registration it is empty, so the request
        // carries an empty nick.
        return WWW.EscapeURL(PlayerPrefs.GetString("myUserNickName"));
    }

    void Start()
    {
        // The check starts with the component, before any button can be used.
        StartCoroutine("netCheck");
    }

    IEnumerator netCheck()
    {
        WWW www = new WWW(serverUrl + "check?nick=" + nick());
        yield return www;
        // The check skips answer(): any response without a transport error counts as verified,
        // whatever its status.
        if (www.error != null)
        {
            PlayerPrefs.SetString("netStatus_", string.Empty);
            m().firstconnectionErrorFirstIn();
            yield break;
        }
        JsonData data = JsonMapper.ToObject(www.text);
        PlayerPrefs.SetString("netStatus_", "NetVerified");
        myCurrentlyScore = (int)data["score"];
        // The register panel opens only when the check reached the server and no nickname is saved
        // yet.
        if (PlayerPrefs.GetString("myUserNickName") == string.Empty)
        {
            m().firstRegisterOpen();
        }
    }

    /// <summary>
    /// The register panel's button: the typed nickname, if any, is registered and kept.
    /// </summary>
    public void registerNickName()
    {
        // Trimming means blank or whitespace-only input sends nothing.
        string typed = nicknameInput.GetComponent<UIInput>().value.Trim();
        if (typed != string.Empty)
        {
            StartCoroutine("register", typed);
        }
    }

    IEnumerator register(string typed)
    {
        WWW www = new WWW(serverUrl + "register?nick=" + WWW.EscapeURL(typed));
        yield return www;
        JsonData data = answer(www);
        if (data != null)
        {
            // The nickname is stored locally only after the server answers with status 1.
            PlayerPrefs.SetString("myUserNickName", typed);
            myCurrentlyScore = (int)data["score"];
            m().firstRegisterClose();
        }
    }

    /// <summary>
    /// The parsed answer, or null after opening the server error panel.
    /// </summary>
    JsonData answer(WWW www)
    {
        if (www.error == null)
        {
            JsonData data = JsonMapper.ToObject(www.text);
            // Comparing the text accepts status 1 sent as a number or as a string.
            if (data.IsObject && data["status"].ToString() == "1")
            {
                return data;
            }
        }
        // A transport error, a non-object body and any other status all end here.
        m().serverErrorOccurredFirstIn();
        return null;
    }

    public void getHourlyOnlineCount()
    {
        StartCoroutine("onlineCount");
    }

    IEnumerator onlineCount()
    {
        WWW www = new WWW(serverUrl + "online?nick=" + nick());
        yield return www;
        JsonData data = answer(www);
        if (data != null)
        {
            onlineCountLabel.GetComponent<UILabel>().text = data["count"].ToString();
        }
    }

    public void LeaderBoardFullStart()
    {
        StartCoroutine("leaderBoard");
    }

    IEnumerator leaderBoard()
    {
        WWW www = new WWW(serverUrl + "leaderboard");
        yield return www;
        JsonData data = answer(www);
        if (data != null)
        {
            for (int i = 0; i < leaderBoardLabels.Length; i++)
            {
                // Rows past the returned player count are cleared; with 3 players and 5 labels,
                // rows 0 to 2 read "1. nick score" and so on, and rows 3 and 4 are empty.
                leaderBoardLabels[i].GetComponent<UILabel>().text = i < data["players"].Count ? (i + 1) + ". " + data["players"][i]["nick"] + " " + data["players"][i]["score"] : string.Empty;
            }
        }
    }

    public void mpRoom_1()
    {
        joinRoom("1", 100, false);
    }

    public void mpRoom_2()
    {
        joinRoom("2", 300, false);
    }

    public void mpRoom_3()
    {
        joinRoom("3", 1000, false);
    }

    /// <summary>
    /// Starts a match in the room, against a new opponent or the last one; the fee is taken when
    /// the match starts.
    /// </summary>
    void joinRoom(string room, int fee, bool sameOpponent)
    {
        // Gold is only checked here; it is deducted in startMultiplayerMatch after the search
        // wait.
        if (PlayerPrefs.GetInt("currentGold_") < fee)
        {
            m().inGoldPanelOpen();
            return;
        }
        // Stopping the pending fake request keeps a rematch prompt from opening over the new
        // match.
        StopCoroutine("fakeRematchRequest");
        PlayerPrefs.SetString("lastJoinedRoomId", room);
        if (m().joinRoomFlag)
        {
            m().openRoomsButtonOutMulti();
        }
        m().openStartMatchButtonIn();
        // A rematch skips the search and reuses the stored opponent and side.
        StartCoroutine(sameOpponent ? "startMultiplayerMatch" : "findOpponent", fee);
    }

    IEnumerator findOpponent(int fee)
    {
        WWW www = new WWW(serverUrl + "opponent?nick=" + nick() + "&room=" + PlayerPrefs.GetString("lastJoinedRoomId"));
        yield return www;
        JsonData data = answer(www);
        if (data == null)
        {
            m().openStartMatchButtonOut();
            yield break;
        }
        // The arrays are sized from the reply, so selectedOpponentHomeArrayId is expected to fall
        // inside that count.
        opponentName = new string[data["players"].Count];
        opponentScores = new int[data["players"].Count];
        for (int i = 0; i < data["players"].Count; i++)
        {
            opponentName[i] = data["players"][i]["nick"].ToString();
            opponentScores[i] = (int)data["players"][i]["score"];
        }
        selectedOpponentHomeArrayId = (int)data["selected"];
        // The server picks the side, which decides the local player's colour.
        PlayerPrefs.SetInt("currentSide", (int)data["side"]);
        StartCoroutine("startMultiplayerMatch", fee);
    }

    /// <summary>
    /// The local player is red on side 0 and blue on side 1; the CPU plays the opponent's side.
    /// </summary>
    IEnumerator startMultiplayerMatch(int fee)
    {
        yield return new WaitForSeconds(searchingTime);
        m().openStartMatchButtonOut();
        // For example, 250 gold in room 1 leaves 150.
        PlayerPrefs.SetInt("currentGold_", PlayerPrefs.GetInt("currentGold_") - fee);
        for (int i = 0; i < m().GetComponent<Customization>().goldBarLabels.Length; i++)
        {
            m().GetComponent<Customization>().goldBarLabels[i].GetComponent<UILabel>().text = PlayerPrefs.GetInt("currentGold_").ToString();
        }
        PlayerPrefs.SetInt("isMultiplayer_", 1);
        // The endless setting is for quick matches; an online match ends at 5 goals.
        m().endlessMode = false;
        m()._1player = true;
        m().cpuMode = true;
        m().multiRematchSpamFlag = true;
        string me = PlayerPrefs.GetString("myUserNickName");
        string opponent = opponentName[selectedOpponentHomeArrayId];
        // On side 0 the red label gets the local nickname and blue gets the opponent; side 1 swaps
        // them.
        GameObject.Find("playerinfo_Red").GetComponent<UILabel>().text = PlayerPrefs.GetInt("currentSide") == 0 ? me : opponent;
        GameObject.Find("playerinfo_Blue").GetComponent<UILabel>().text = PlayerPrefs.GetInt("currentSide") == 0 ? opponent : me;
        TweenAlpha.Begin(GameObject.Find("playerinfo_Blue"), 0.2f, 1f);
        TweenAlpha.Begin(GameObject.Find("playerinfo_Red"), 0.2f, 1f);
        if (PlayerPrefs.GetInt("currentSide") == 0)
        {
            // The control layout is chosen by side and by oneButtonMode.
            if (m().oneButtonMode) m().multiplayer_red_onebuttonIn(); else m().multiplayer_red_twobuttonsIn();
        }
        else
        {
            if (m().oneButtonMode) m().multiplayer_blue_onebuttonIn(); else m().multiplayer_blue_twobuttonsIn();
        }
        TweenAlpha.Begin(GameObject.Find("MainMenuButtonsPanel"), 0.55f, 0f);
        m().backButtonInFunction();
        m().newRound();
    }

    /// <summary>
    /// Code 0: the match was played out; 1: the player left it, a loss.
    /// </summary>
    public void endGameFunction(int code)
    {
        bool redWon = m().redTeamScore > m().blueTeamScore;
        // Code 1 always reports a loss. A tie leaves redWon false, so on side 1 it is sent as a
        // win.
        bool won = code == 0 && (PlayerPrefs.GetInt("currentSide") == 0 ? redWon : !redWon);
        StartCoroutine("score", "result?nick=" + nick() + "&opponent=" + WWW.EscapeURL(opponentName[selectedOpponentHomeArrayId]) + "&won=" + (won ? 1 : 0));
    }

    public void updateLastInfoStatus()
    {
        StartCoroutine("score", "record?nick=" + nick());
    }

    IEnumerator score(string call)
    {
        WWW www = new WWW(serverUrl + call);
        yield return www;
        JsonData data = answer(www);
        if (data != null)
        {
            myCurrentlyScore = (int)data["score"];
            // opponentScore is optional: "record" replies may omit it, and then only the player's
            // own score is updated.
            if (data.ContainsKey("opponentScore"))
            {
                opponentScores[selectedOpponentHomeArrayId] = (int)data["opponentScore"];
            }
        }
    }

    public void MultiRematchRequestIncoming()
    {
        rematchNameLabel.GetComponent<UILabel>().text = opponentName[selectedOpponentHomeArrayId];
    }

    /// <summary>
    /// The opponent asks for a rematch a few seconds after the end screen is left.
    /// </summary>
    public void startFake()
    {
        StartCoroutine("fakeRematchRequest");
    }

    IEnumerator fakeRematchRequest()
    {
        // The prompt appears after rematchRequestTime, 3 seconds by default.
        yield return new WaitForSeconds(rematchRequestTime);
        m().RematchRequestMenuIn();
    }

    public void acceptRematch()
    {
        m().RematchRequestMenuOut();
        string room = PlayerPrefs.GetString("lastJoinedRoomId");
        // The room id maps back to the fee used in mpRoom_1 to mpRoom_3; any id other than "1" or
        // "2" costs 1000.
        joinRoom(room, room == "1" ? 100 : room == "2" ? 300 : 1000, true);
    }
}
