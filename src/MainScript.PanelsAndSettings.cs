/*
 * Shows and hides the menu, error, leaderboard, rematch and match-end panels, flips settings saved
 * in PlayerPrefs, and runs short timed coroutines for goals and the quit countdown. Most panels
 * come in pairs. The In method activates the panel object, sets its open flag and fades the object
 * found by name to alpha 1. The Out method clears the flag, fades it to 0 and starts the
 * panelDeaktif coroutine with the same object. Settings toggles store 0 or 1 in PlayerPrefs and
 * copy the choice into a runtime flag or an AudioSource. Match-end screens read scores and
 * opponent data from the ApiClass_ component on the "Online Root" object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class MainScript : MonoBehaviour {

    /// <summary>
    /// Panel object that quitFunction hands to panelDeaktif once its fade-out has started; public,
    /// so it can be assigned in the Inspector.
    /// </summary>
    public GameObject quitPanelObj;

	/// <summary>
	/// Hides the join-room panel. The object is activated first because GameObject.Find skips
	/// inactive objects, so the name lookup for the fade would fail on a hidden panel. panelDeaktif
	/// receives the panel after the 0.3 second fade to alpha 0 has begun.
	/// </summary>
	public void openRoomsButtonOutMulti()
	{
		joinRoomFlag = false;
		joinRoomPanelObj.SetActive (true);
		TweenAlpha.Begin (GameObject.Find ("joinRoomPanel"), 0.3f, 0f);
		StartCoroutine("panelDeaktif", joinRoomPanelObj);
	}

    /// <summary>
    /// Opens the matchmaking panel only when the stored netStatus_ string equals "NetVerified". A
    /// missing key reads as an empty string, so it opens the connection error panel instead, like
    /// any other value.
    /// </summary>
    public void openStartMatchButtonIn()
    {
        if (PlayerPrefs.GetString("netStatus_") == "NetVerified")
        {
            startingMultiplayerMatchObj.SetActive(true);
            inMultiOppSearching = true;
            TweenAlpha.Begin(GameObject.Find("startingMultiplayerMatch"), 0.3f, 1f);
        }
        else
        {
            connectionErrorFirstIn();
        }
    }

    /// <summary>
    /// The searching flag is cleared before the fade, so it already reads false while the panel is
    /// still visible during its 0.3 second fade-out.
    /// </summary>
    public void openStartMatchButtonOut()
    {
        inMultiOppSearching = false;
        TweenAlpha.Begin(GameObject.Find("startingMultiplayerMatch"), 0.3f, 0f);
        StartCoroutine("panelDeaktif", startingMultiplayerMatchObj);
    }

	/// <summary>
	/// Leaves an online match only while canGoal is true on the MainScript found on "MainObj", so a
	/// call during the 5 second window opened by goalFlagChanger does nothing. When it runs,
	/// endGameFunction(1) is called first, then the menu is restored, the confirmation dialog is
	/// closed and a click sound plays.
	/// </summary>
	public void quitInMultiplayerGame()
	{
		if (GameObject.Find ("MainObj").GetComponent<MainScript> ().canGoal == true) {
			GameObject.Find ("Online Root").GetComponent<ApiClass_> ().endGameFunction (1);
			returnMenuinGame();
			areyousureexitButtonOut ();
			GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().PlayClick ();
		}

	}

    /// <summary>
    /// First network error panel; it is activated before the lookup so GameObject.Find can reach it
    /// for the fade-in.
    /// </summary>
    public void firstconnectionErrorFirstIn()
    {
        firstnetworkErrorPanelObj.SetActive(true);
        firstconnectionErrorOpenFlag = true;
        TweenAlpha.Begin(GameObject.Find("firstnetworkErrorPanel"), 0.3f, 1f);
    }

    /// <summary>
    /// firstconnectionErrorOpenFlag drops to false before the fade, so code that reads it sees the
    /// panel as closed during the 0.3 second fade-out.
    /// </summary>
    public void firstconnectionErrorFirstOut()
    {
        firstconnectionErrorOpenFlag = false;
        TweenAlpha.Begin(GameObject.Find("firstnetworkErrorPanel"), 0.3f, 0f);
        StartCoroutine("panelDeaktif", firstnetworkErrorPanelObj);
    }

    /// <summary>
    /// Server error panel; serverErrorOccurred also serves as its open flag, and
    /// serverErrorOccurredFirstOut resets it.
    /// </summary>
    public void serverErrorOccurredFirstIn()
    {
        ServerErrorOccurredObj.SetActive(true);
        serverErrorOccurred = true;
        TweenAlpha.Begin(GameObject.Find("ServerErrorOccurred"), 0.3f, 1f);
    }

    public void serverErrorOccurredFirstOut()
    {
        serverErrorOccurred = false;
        TweenAlpha.Begin(GameObject.Find("ServerErrorOccurred"), 0.3f, 0f);
        StartCoroutine("panelDeaktif", ServerErrorOccurredObj);
	}

	/// <summary>
	/// Opens the full leaderboard with a faster 0.2 second fade. LeaderBoardFullStart is called
	/// only after the panel has been activated and its fade has started.
	/// </summary>
	public void leaderBoardFullMenuIn()
	{
		leaderBoardFullPanel.SetActive (true);
		leaderBoardFullFlag = true;
		TweenAlpha.Begin(GameObject.Find("LeaderBoardFull"), 0.2f, 1f);
		GameObject.Find ("Online Root").GetComponent<ApiClass_> ().LeaderBoardFullStart ();
	}

	public void leaderBoardFullMenuOut()
	{
		leaderBoardFullFlag = false;
		TweenAlpha.Begin(GameObject.Find("LeaderBoardFull"), 0.2f, 0f);
		StartCoroutine("panelDeaktif", leaderBoardFullPanel);
	}

	/// <summary>
	/// Shows an incoming rematch request at most once per arming of multiRematchSpamFlag. The flag
	/// is cleared here, so repeat calls do nothing until other code sets it true again. It also
	/// deactivates every object in dummiesForMPEnd, which MultiEnds_InFunction activates when the
	/// match-end panel opens.
	/// </summary>
	public void RematchRequestMenuIn()
	{
		if (multiRematchSpamFlag == true) {
			MultiRematchRequestPanel.SetActive (true);
			multiRematchRequestFlag = true;
			TweenAlpha.Begin (GameObject.Find ("RematchRequestPanel"), 0.2f, 1f);
			GameObject.Find ("Online Root").GetComponent<ApiClass_> ().MultiRematchRequestIncoming ();
			multiRematchSpamFlag = false;

			for (int i = 0; i < dummiesForMPEnd.Length; i++) {
				dummiesForMPEnd [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Unlike most Out methods here, this one starts panelDeaktif before it clears the flag and
	/// before the fade-out tween begins.
	/// </summary>
	public void RematchRequestMenuOut()
	{
		StartCoroutine("panelDeaktif", MultiRematchRequestPanel);
		multiRematchRequestFlag=false;
		TweenAlpha.Begin(GameObject.Find("RematchRequestPanel"), 0.2f, 0f);
	}

    /// <summary>
    /// Net problem panel pair; it uses the same 0.2 second fade as the rematch panel, and its Out
    /// method uses the same step order.
    /// </summary>
    public void netProblemMenuIn()
    {
        netProblemDetectedPanel.SetActive(true);
        netProblemDetectFlag = true;
        TweenAlpha.Begin(GameObject.Find("netProblemDetected"), 0.2f, 1f);
    }

    public void netProblemMenuOut()
    {
        StartCoroutine("panelDeaktif", netProblemDetectedPanel);
        netProblemDetectFlag = false;
        TweenAlpha.Begin(GameObject.Find("netProblemDetected"), 0.2f, 0f);
    }

    /// <summary>
    /// Connection error panel. It has no fade-out counterpart, because connectionErrorFirstOut
    /// reloads the scene instead.
    /// </summary>
    public void connectionErrorFirstIn()
    {
        networkErrorPanelObj.SetActive(true);
        connectionErrorOpenFlag = true;
        TweenAlpha.Begin(GameObject.Find("networkErrorPanel"), 0.3f, 1f);
    }

    /// <summary>
    /// Closing the connection error reloads the active scene by its build index. This resets every
    /// object and runtime flag in the scene instead of fading the panel out, while values saved in
    /// PlayerPrefs survive the reload.
    /// </summary>
    public void connectionErrorFirstOut()
    {
        SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
    }

    /// <summary>
    /// Multiplayer menu pair; multiplayerOpenFlag tracks whether it is open for the rest of the
    /// class.
    /// </summary>
    public void MuliplayerMenuIn()
    {
        MuliplayerMenuPanel.SetActive(true);
        multiplayerOpenFlag = true;
        TweenAlpha.Begin(GameObject.Find("MultiplayerPanel"), 0.3f, 1f);
    }

    public void MuliplayerMenuOut()
    {
        multiplayerOpenFlag = false;
        TweenAlpha.Begin(GameObject.Find("MultiplayerPanel"), 0.3f, 0f);
        StartCoroutine("panelDeaktif", MuliplayerMenuPanel);
    }

    /// <summary>
    /// Settings uses the shortest fade here, 0.1 seconds, both when opening and when closing.
    /// </summary>
    public void settingsMenuIn()
    {
        settingsPanel.SetActive(true);
        settingsOpenFlag = true;
        TweenAlpha.Begin(GameObject.Find("SettingsPanel"), 0.1f, 1f);
    }

    public void settingsMenuOut()
    {
        settingsOpenFlag = false;
        TweenAlpha.Begin(GameObject.Find("SettingsPanel"), 0.1f, 0f);
        StartCoroutine("panelDeaktif", settingsPanel);
    }

    /// <summary>
    /// Music toggle. PlayerPrefs.GetInt returns 0 for a missing key, so music counts as on until
    /// first set, and the first tap turns it off. Value 1 means off: the sprite grows to scale 2
    /// while fading to alpha 0, and the AudioSource on "musicSource" is disabled. Value 0 restores
    /// scale 1, alpha 1 and the source.
    /// </summary>
    public void musicToggleFunction()
    {
        if (PlayerPrefs.GetInt("musicToggleStatus") == 0)
        {
            PlayerPrefs.SetInt("musicToggleStatus", 1);
            TweenScale.Begin(GameObject.Find("musicToggleSprite").gameObject, 0.1f, new Vector3(2f, 2f, 2f));
            TweenAlpha.Begin(GameObject.Find("musicToggleSprite").gameObject, 0.1f, 0f);
            GameObject.Find("musicSource").gameObject.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            PlayerPrefs.SetInt("musicToggleStatus", 0);
            TweenScale.Begin(GameObject.Find("musicToggleSprite").gameObject, 0.1f, new Vector3(1f, 1f, 1f));
            TweenAlpha.Begin(GameObject.Find("musicToggleSprite").gameObject, 0.1f, 1f);
            GameObject.Find("musicSource").gameObject.GetComponent<AudioSource>().enabled = true;
        }
    }

    /// <summary>
    /// Effects toggle with the same encoding as music (0 on, 1 off); it switches the AudioSource on
    /// both the "effectSource" and the "effectSourceBall" tagged objects.
    /// </summary>
    public void effectToggleFunction()
    {
        if (PlayerPrefs.GetInt("effectToggleStatus") == 0)
        {
            PlayerPrefs.SetInt("effectToggleStatus", 1);
            TweenScale.Begin(GameObject.Find("effectsToggleSprite").gameObject, 0.1f, new Vector3(2f, 2f, 2f));
            TweenAlpha.Begin(GameObject.Find("effectsToggleSprite").gameObject, 0.1f, 0f);
            GameObject.FindWithTag("effectSource").gameObject.GetComponent<AudioSource>().enabled = false;
            GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            PlayerPrefs.SetInt("effectToggleStatus", 0);
            TweenScale.Begin(GameObject.Find("effectsToggleSprite").gameObject, 0.1f, new Vector3(1f, 1f, 1f));
            TweenAlpha.Begin(GameObject.Find("effectsToggleSprite").gameObject, 0.1f, 1f);
            GameObject.FindWithTag("effectSource").gameObject.GetComponent<AudioSource>().enabled = true;
            GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<AudioSource>().enabled = true;
        }
    }

    /// <summary>
    /// Replays use the opposite test: the check is for 1, so a missing key, read as 0, falls into
    /// the else branch. Example: key absent, GetInt gives 0, else branch, 1 stored, sprite at scale
    /// 1 and alpha 1, replayMode true.
    /// </summary>
    public void replaysToggleFunction()
    {
        if (PlayerPrefs.GetInt("replaysToggleStatus") == 1)
        {
            PlayerPrefs.SetInt("replaysToggleStatus", 0);
            TweenScale.Begin(GameObject.Find("replaysToggleSprite").gameObject, 0.1f, new Vector3(2f, 2f, 2f));
            TweenAlpha.Begin(GameObject.Find("replaysToggleSprite").gameObject, 0.1f, 0f);
            replayMode = false;
        }
        else
        {
            PlayerPrefs.SetInt("replaysToggleStatus", 1);
            TweenScale.Begin(GameObject.Find("replaysToggleSprite").gameObject, 0.1f, new Vector3(1f, 1f, 1f));
            TweenAlpha.Begin(GameObject.Find("replaysToggleSprite").gameObject, 0.1f, 1f);
            replayMode = true;
        }
    }

    /// <summary>
    /// Storing 1 sets oneButtonMode true while the sprite fades out at scale 2; storing 0 shows the
    /// sprite again and sets it false. A missing key counts as 0, so the first tap switches to
    /// oneButtonMode.
    /// </summary>
    public void twoButtonsToggleFunction()
    {
        if (PlayerPrefs.GetInt("twoButtonsToggleStatus") == 0)
        {
            PlayerPrefs.SetInt("twoButtonsToggleStatus", 1);
            TweenScale.Begin(GameObject.Find("twoButtonsToggleSprite").gameObject, 0.1f, new Vector3(2f, 2f, 2f));
            TweenAlpha.Begin(GameObject.Find("twoButtonsToggleSprite").gameObject, 0.1f, 0f);
            oneButtonMode = true;
        }
        else
        {
            PlayerPrefs.SetInt("twoButtonsToggleStatus", 0);
            TweenScale.Begin(GameObject.Find("twoButtonsToggleSprite").gameObject, 0.1f, new Vector3(1f, 1f, 1f));
            TweenAlpha.Begin(GameObject.Find("twoButtonsToggleSprite").gameObject, 0.1f, 1f);
            oneButtonMode = false;
        }
    }

    /// <summary>
    /// Endless toggle reverses the sprite mapping used by music and effects. Storing 1 shows the
    /// sprite at scale 1 and alpha 1 and sets endlessMode true; storing 0 hides it and turns the
    /// mode off.
    /// </summary>
    public void endlessToggleFunction()
    {
        if (PlayerPrefs.GetInt("endlessToggleStatus") == 0)
        {
            PlayerPrefs.SetInt("endlessToggleStatus", 1);
            TweenScale.Begin(GameObject.Find("endlessToggleSprite").gameObject, 0.1f, new Vector3(1f, 1f, 1f));
            TweenAlpha.Begin(GameObject.Find("endlessToggleSprite").gameObject, 0.1f, 1f);
            endlessMode = true;
        }
        else
        {
            PlayerPrefs.SetInt("endlessToggleStatus", 0);
            TweenScale.Begin(GameObject.Find("endlessToggleSprite").gameObject, 0.1f, new Vector3(2f, 2f, 2f));
            TweenAlpha.Begin(GameObject.Find("endlessToggleSprite").gameObject, 0.1f, 0f);
            endlessMode = false;
        }
    }


    /// <summary>
    /// Quit countdown. It fades the quit panel in, holds quitFlag true, and writes 2, 1 and 0 into
    /// the "quittimercounter" label at 1.4, 3.4 and 5.4 seconds. At 6.4 seconds in total it clears
    /// the flag, fades the panel out over 0.35 seconds and passes quitPanelObj to panelDeaktif. The
    /// label's starting text is not set here.
    /// </summary>
    IEnumerator quitFunction()
    {
		TweenAlpha.Begin (GameObject.Find ("quitPanel").gameObject, 0.3f, 1f);
		quitFlag = true;
		yield return new WaitForSeconds(1.4f);
		GameObject.Find ("quittimercounter").gameObject.GetComponent<UILabel> ().text = "2";
        yield return new WaitForSeconds(2f);
		GameObject.Find ("quittimercounter").gameObject.GetComponent<UILabel> ().text = "1";
		yield return new WaitForSeconds(2f);
		GameObject.Find ("quittimercounter").gameObject.GetComponent<UILabel> ().text = "0";
		yield return new WaitForSeconds(1f);
		quitFlag = false;
		TweenAlpha.Begin (GameObject.Find ("quitPanel").gameObject, 0.35f, 0f);
		StartCoroutine ("panelDeaktif", quitPanelObj);
    }


	/// <summary>
	/// Cancels the countdown. StopCoroutine with a string stops only coroutines that were started
	/// with that same string name, so quitFunction has to be started as
	/// StartCoroutine("quitFunction") for this to halt it. The panel fades out, but panelDeaktif is
	/// not started here.
	/// </summary>
	public void quitBackFunction()
	{
		StopCoroutine ("quitFunction");
			TweenAlpha.Begin (GameObject.Find ("quitPanel").gameObject, 0.3f, 0f);
		quitFlag = false;
		Debug.Log ("quit iptal edildi");
	}

    public void goalFlagChangerTrigger()
    {
        StartCoroutine(goalFlagChanger());
    }

    /// <summary>
    /// Blocks goals for 5 seconds. Overlapping runs do not extend each other: if triggered at t=0
    /// and again at t=3, the first run sets canGoal back to true at t=5, so the block ends at t=5
    /// rather than t=8.
    /// </summary>
    public IEnumerator goalFlagChanger()
    {
        canGoal = false;
        yield return new WaitForSeconds(5f);
        canGoal = true;
    }

    public void autFlagChangerTrigger()
    {
        StartCoroutine(autFlagChanger());
    }

    /// <summary>
    /// Same pattern for canAutTrig with a 3.6 second window; a second trigger inside the window
    /// does not lengthen it.
    /// </summary>
    public IEnumerator autFlagChanger()
    {
        canAutTrig = false;
        yield return new WaitForSeconds(3.6f);
        canAutTrig = true;
    }

    /// <summary>
    /// endgamePanel is activated first, since GameObject.Find skips inactive objects. It fades in
    /// over 0.7 seconds, and the BlueWins title slides to y 178 over 1 second. The menu, rematch
    /// and share buttons slide to y -244, -44 and -144 over 0.9 seconds. All slides use
    /// easeCurveIn, and backButtonOutFunction runs last.
    /// </summary>
    public void blueWins_InFunction()
    {
        endgamePanel.SetActive(true);

            TweenAlpha.Begin(GameObject.Find("EndGamePanel").gameObject, 0.7f, 1f);

            TweenPosition tp = TweenPosition.Begin(GameObject.Find("BlueWins"), 1f, new Vector3(0, 178, 0));
			tp.animationCurve = easeCurveIn;
			TweenPosition tp3 = TweenPosition.Begin(GameObject.Find("menuButtonEndGame"), 0.9f, new Vector3(0, -244, 0));
			tp3.animationCurve = easeCurveIn;
			TweenPosition tp4 = TweenPosition.Begin(GameObject.Find("rematchButtonEndGame"), 0.9f, new Vector3(0, -44, 0));
			tp4.animationCurve = easeCurveIn;
			TweenPosition tp5 = TweenPosition.Begin(GameObject.Find("fbShareButtonEndGame"), 0.9f, new Vector3(0, -144, 0));
			tp5.animationCurve = easeCurveIn;
			backButtonOutFunction();

    }

    /// <summary>
    /// Same sequence as blueWins_InFunction, but the RedWins title is moved instead; neither method
    /// touches the other title.
    /// </summary>
    public void redWins_InFunction()
    {
        endgamePanel.SetActive(true);
            TweenAlpha.Begin(GameObject.Find("EndGamePanel").gameObject, 0.7f, 1f);

			TweenPosition tp = TweenPosition.Begin(GameObject.Find("RedWins"), 1f, new Vector3(0, 178, 0));
			tp.animationCurve = easeCurveIn;
			TweenPosition tp3 = TweenPosition.Begin(GameObject.Find("menuButtonEndGame"), 0.9f, new Vector3(0, -244, 0));
			tp3.animationCurve = easeCurveIn;
			TweenPosition tp4 = TweenPosition.Begin(GameObject.Find("rematchButtonEndGame"), 0.9f, new Vector3(0, -44, 0));
			tp4.animationCurve = easeCurveIn;
			TweenPosition tp5 = TweenPosition.Begin(GameObject.Find("fbShareButtonEndGame"), 0.9f, new Vector3(0, -144, 0));
			tp5.animationCurve = easeCurveIn;
			backButtonOutFunction();

    }

    /// <summary>
    /// Builds the online match-end screen. endGameFunction(0) runs first for every winnerTeam, but
    /// only 0 and 1 open MultiEndGamePanel, so any other value leaves the screen closed. The local
    /// player wins when winnerTeam equals the stored currentSide. If currentSide is neither 0 nor
    /// 1, the panel opens but its labels are left untouched.
    /// </summary>
    public void MultiEnds_InFunction(int winnerTeam)
    {
        GameObject.Find("Online Root").GetComponent<ApiClass_>().endGameFunction(0);

        if (winnerTeam == 0)
        {
            // The panel is activated before its name lookup for the fade; dummiesForMPEnd stay
            // active until RematchRequestMenuIn hides them.
            MultiEndGamePanel.SetActive(true);

            for (int i = 0; i < dummiesForMPEnd.Length; i++)
            {
                dummiesForMPEnd[i].SetActive(true);
            }

            TweenAlpha.Begin(GameObject.Find("MultiEndGamePanel").gameObject, 0.7f, 1f);
            backButtonOutFunction();

            // currentSide 0 with winnerTeam 0 is a win. The gold reward depends on the stored room
            // id string: "1" gives 200, "2" gives 600 and "3" gives 2000. Any other id, including
            // a missing key read as "", shows VICTORY without starting gainGoldAnimMultiEnds.
            if (PlayerPrefs.GetInt("currentSide") == 0)
            {
                if(PlayerPrefs.GetString("lastJoinedRoomId") == "1")
            	{
                    StartCoroutine("gainGoldAnimMultiEnds", 200);
            	}
                else if(PlayerPrefs.GetString("lastJoinedRoomId") == "2")
            	{
                    StartCoroutine("gainGoldAnimMultiEnds", 600);
            	}
            	else if(PlayerPrefs.GetString("lastJoinedRoomId") == "3")
            	{
                    StartCoroutine("gainGoldAnimMultiEnds", 2000);
            	}

                GameObject.Find("MpEndStatusText_").GetComponent<UILabel>().text = "VICTORY";
                GameObject.Find("MpEndStatusText_S").GetComponent<UILabel>().text = "VICTORY";


                // Green status text. The background colour is given as 0 to 255 channels and
                // divided by 255 because Unity colours range from 0 to 1; for example, 236 / 255
                // is about 0.925.
                GameObject.Find("MpEndStatusText_").GetComponent<UILabel>().color = new Vector4(0, 1, 0, 1);
                GameObject.Find("EndMultiplayerMatchBackground_").GetComponent<UISprite>().color = new Vector4(39, 236, 23, 255) / 255;

                // The left label always shows blueTeamScore and the right one redTeamScore,
                // whichever side the player is on.
                GameObject.Find("LeftLastStatusEndMatch").GetComponent<UILabel>().text = blueTeamScore.ToString();
                GameObject.Find("RightLastStatusEndMatch").GetComponent<UILabel>().text = redTeamScore.ToString();

                // With currentSide 0, the player's own nickname and rank go on the right and the
                // opponent's on the left. Each label is written together with its "S" twin, which
                // gets the same text.
                GameObject.Find("EndMultiRightNickSearchingPlayer_mp").GetComponent<UILabel>().text = PlayerPrefs.GetString("myUserNickName");
                GameObject.Find("EndMultiRightNickSearchingPlayer_mpS").GetComponent<UILabel>().text = PlayerPrefs.GetString("myUserNickName");
                // Rank text uses NGUI colour markup. With myCurrentlyScore at 1200 it reads
                // "1200[00ff00] + 25[-]", drawn as 1200 followed by a green " + 25";
                // myCurrentlyScore itself is not changed here.
                GameObject.Find("EndMultiRightRank_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().myCurrentlyScore.ToString() + "[00ff00]" + " + 25" + "[-]";
                GameObject.Find("EndMultiRightRank_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().myCurrentlyScore.ToString() + "[00ff00]" + " + 25" + "[-]";

                // Opponent name and score come from the opponentName and opponentScores arrays on
                // ApiClass_, both indexed by selectedOpponentHomeArrayId.
                GameObject.Find("EndMultiLeftNickSearchingPlayer_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentName[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId];
                GameObject.Find("EndMultiLeftNickSearchingPlayer_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentName[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId];
                GameObject.Find("EndMultiLeftRank_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentScores[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId] + "[ff0000]" + " - 25" + "[-]";
                GameObject.Find("EndMultiLeftRank_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentScores[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId] + "[ff0000]" + " - 25" + "[-]";
            }
            else if (PlayerPrefs.GetInt("currentSide") == 1)
            {
                // currentSide 1 with winnerTeam 0 is a loss: red status text and background, no
                // gold, and the player's own entry on the left with a red " - 25".
                GameObject.Find("MpEndStatusText_").GetComponent<UILabel>().text = "DEFEAT";
                GameObject.Find("MpEndStatusText_S").GetComponent<UILabel>().text = "DEFEAT";


                GameObject.Find("MpEndStatusText_").GetComponent<UILabel>().color = new Vector4(1, 0, 0, 1);
                GameObject.Find("EndMultiplayerMatchBackground_").GetComponent<UISprite>().color = new Vector4(233, 22, 22, 255) / 255;

                GameObject.Find("LeftLastStatusEndMatch").GetComponent<UILabel>().text = blueTeamScore.ToString();
                GameObject.Find("RightLastStatusEndMatch").GetComponent<UILabel>().text = redTeamScore.ToString();

                GameObject.Find("EndMultiLeftNickSearchingPlayer_mp").GetComponent<UILabel>().text = PlayerPrefs.GetString("myUserNickName");
                GameObject.Find("EndMultiLeftNickSearchingPlayer_mpS").GetComponent<UILabel>().text = PlayerPrefs.GetString("myUserNickName");
                GameObject.Find("EndMultiLeftRank_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().myCurrentlyScore.ToString() + "[ff0000]" + " - 25" + "[-]";
                GameObject.Find("EndMultiLeftRank_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().myCurrentlyScore.ToString() + "[ff0000]" + " - 25" + "[-]";

                GameObject.Find("EndMultiRightNickSearchingPlayer_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentName[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId];
                GameObject.Find("EndMultiRightNickSearchingPlayer_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentName[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId];
                GameObject.Find("EndMultiRightRank_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentScores[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId] + "[00ff00]" + " + 25" + "[-]";
                GameObject.Find("EndMultiRightRank_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentScores[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId] + "[00ff00]" + " + 25" + "[-]";
            }
        }

        else if (winnerTeam == 1)
        {
            // winnerTeam 1 mirrors the branch above with win and loss swapped: side 0 now loses,
            // and side 1 wins and gets the room's gold.
            MultiEndGamePanel.SetActive(true);

            for (int i = 0; i < dummiesForMPEnd.Length; i++)
            {
                dummiesForMPEnd[i].SetActive(true);
            }

            TweenAlpha.Begin(GameObject.Find("MultiEndGamePanel").gameObject, 0.7f, 1f);
            backButtonOutFunction();

            if (PlayerPrefs.GetInt("currentSide") == 0)
            {
                // Loss for side 0: the player's own entry stays on the right with a red " - 25",
                // and the opponent's on the left shows a green " + 25".
                GameObject.Find("MpEndStatusText_").GetComponent<UILabel>().text = "DEFEAT";
                GameObject.Find("MpEndStatusText_S").GetComponent<UILabel>().text = "DEFEAT";


                GameObject.Find("MpEndStatusText_").GetComponent<UILabel>().color = new Vector4(1, 0, 0, 1);
                GameObject.Find("EndMultiplayerMatchBackground_").GetComponent<UISprite>().color = new Vector4(233, 22, 22, 255) / 255;

                GameObject.Find("LeftLastStatusEndMatch").GetComponent<UILabel>().text = blueTeamScore.ToString();
                GameObject.Find("RightLastStatusEndMatch").GetComponent<UILabel>().text = redTeamScore.ToString();

                GameObject.Find("EndMultiRightNickSearchingPlayer_mp").GetComponent<UILabel>().text = PlayerPrefs.GetString("myUserNickName");
                GameObject.Find("EndMultiRightNickSearchingPlayer_mpS").GetComponent<UILabel>().text = PlayerPrefs.GetString("myUserNickName");
                GameObject.Find("EndMultiRightRank_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().myCurrentlyScore.ToString() + "[ff0000]" + " - 25" + "[-]";
                GameObject.Find("EndMultiRightRank_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().myCurrentlyScore.ToString() + "[ff0000]" + " - 25" + "[-]";

                GameObject.Find("EndMultiLeftNickSearchingPlayer_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentName[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId];
                GameObject.Find("EndMultiLeftNickSearchingPlayer_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentName[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId];
                GameObject.Find("EndMultiLeftRank_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentScores[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId] + "[00ff00]" + " + 25" + "[-]";
                GameObject.Find("EndMultiLeftRank_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentScores[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId] + "[00ff00]" + " + 25" + "[-]";
            }

            else if (PlayerPrefs.GetInt("currentSide") == 1)
            {
                // Same room-id-to-gold mapping as the side 0 victory above; an unknown id again
                // skips the animation.
                if (PlayerPrefs.GetString("lastJoinedRoomId") == "1")
                {
                    StartCoroutine("gainGoldAnimMultiEnds", 200);
                }
                else if (PlayerPrefs.GetString("lastJoinedRoomId") == "2")
                {
                    StartCoroutine("gainGoldAnimMultiEnds", 600);
                }
                else if (PlayerPrefs.GetString("lastJoinedRoomId") == "3")
                {
                    StartCoroutine("gainGoldAnimMultiEnds", 2000);
                }

                GameObject.Find("MpEndStatusText_").GetComponent<UILabel>().text = "VICTORY";
                GameObject.Find("MpEndStatusText_S").GetComponent<UILabel>().text = "VICTORY";


                GameObject.Find("MpEndStatusText_").GetComponent<UILabel>().color = new Vector4(0, 1, 0, 1);
                GameObject.Find("EndMultiplayerMatchBackground_").GetComponent<UISprite>().color = new Vector4(39, 236, 23, 255) / 255;

                GameObject.Find("LeftLastStatusEndMatch").GetComponent<UILabel>().text = blueTeamScore.ToString();
                GameObject.Find("RightLastStatusEndMatch").GetComponent<UILabel>().text = redTeamScore.ToString();

                // Side 1 keeps the player's own entry on the left even when winning, with a green
                // " + 25".
                GameObject.Find("EndMultiLeftNickSearchingPlayer_mp").GetComponent<UILabel>().text = PlayerPrefs.GetString("myUserNickName");
                GameObject.Find("EndMultiLeftNickSearchingPlayer_mpS").GetComponent<UILabel>().text = PlayerPrefs.GetString("myUserNickName");
                GameObject.Find("EndMultiLeftRank_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().myCurrentlyScore.ToString() + "[00ff00]" + " + 25" + "[-]";
                GameObject.Find("EndMultiLeftRank_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().myCurrentlyScore.ToString() + "[00ff00]" + " + 25" + "[-]";

                GameObject.Find("EndMultiRightNickSearchingPlayer_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentName[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId];
                GameObject.Find("EndMultiRightNickSearchingPlayer_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentName[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId];
                GameObject.Find("EndMultiRightRank_mp").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentScores[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId] + "[ff0000]" + " - 25" + "[-]";
                GameObject.Find("EndMultiRightRank_mpS").GetComponent<UILabel>().text = GameObject.Find("Online Root").GetComponent<ApiClass_>().opponentScores[GameObject.Find("Online Root").GetComponent<ApiClass_>().selectedOpponentHomeArrayId] + "[ff0000]" + " - 25" + "[-]";
            }

        }
    }

}
