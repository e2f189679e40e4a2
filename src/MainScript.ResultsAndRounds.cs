/*
 * Handles what happens after a match or round ends in the football game: multiplayer rematch and
 * exit, tournament win and loss screens, tournament gold claims, round kickoff resets, replay
 * recording, and a delayed automatic kick. The methods share state through PlayerPrefs keys such
 * as lastJoinedRoomId, currentGold_, isThisTournamentMatch, tournamentMatchStatus,
 * tournament_firstMatch_Status and whichTournament, and through MainScript fields such as
 * canClaimGold, replayMode and cpuMode. In a tournament, the blue or red win handler records the
 * match result, fills the three reward labels and shows one follow-up button. That button's
 * handler then either starts the second match or plays a gold animation and returns to the menu
 * about two seconds later. Each round reset clears power-ups, resets players, and runs a kickoff
 * coroutine that places the ball 0.1 seconds after the whistle.
 */
using UnityEngine;
using System.Collections;


public partial class MainScript : MonoBehaviour
{
	/// <summary>
	/// Rematch entry for multiplayer: the gold needed depends on the stored room id, 100 for "1",
	/// 300 for "2" and 1000 for "3". With enough gold it hides the end-of-match objects, returns to
	/// the menu and rejoins the same room through ApiClass_. Otherwise it opens the gold panel. For
	/// example, room "2" with 250 gold opens the gold panel. No gold is deducted here, and an id
	/// outside "1" to "3" only activates OnlinePanel.
	/// </summary>
	public void MultiGoNextMatch()
	{
		OnlinePanel.SetActive(true);
		if (PlayerPrefs.GetString("lastJoinedRoomId") == "1")
		{
			if (PlayerPrefs.GetInt("currentGold_") >= 100)
			{
				for (int i = 0; i < dummiesForMPEnd.Length; i++)
				{
					dummiesForMPEnd[i].SetActive(false);
				}
				returnMenuinGame();
				backButtonInFunction();
				// The end panel fades out over 0.3 s, and the room call comes after the menu has
				// been restored.
				GameObject.Find("Online Root").GetComponent<ApiClass_>().updateLastInfoStatus();
				TweenAlpha.Begin(GameObject.Find("MultiEndGamePanel").gameObject, 0.3f, 0f);
				// The inner room check repeats the outer id, so exactly one mpRoom call runs for
				// the room that passed the gold check.
				if (PlayerPrefs.GetString("lastJoinedRoomId") == "1")
				{
					GameObject.Find("Online Root").GetComponent<ApiClass_>().mpRoom_1();
				}
				else if (PlayerPrefs.GetString("lastJoinedRoomId") == "2")
				{
					GameObject.Find("Online Root").GetComponent<ApiClass_>().mpRoom_2();
				}
				else if (PlayerPrefs.GetString("lastJoinedRoomId") == "3")
				{
					GameObject.Find("Online Root").GetComponent<ApiClass_>().mpRoom_3();
				}
			}
			else
			{
				inGoldPanelOpen();
			}
		}
		else if (PlayerPrefs.GetString("lastJoinedRoomId") == "2")
		{
			if (PlayerPrefs.GetInt("currentGold_") >= 300)
			{
				for (int j = 0; j < dummiesForMPEnd.Length; j++)
				{
					dummiesForMPEnd[j].SetActive(false);
				}
				returnMenuinGame();
				backButtonInFunction();
				GameObject.Find("Online Root").GetComponent<ApiClass_>().updateLastInfoStatus();
				TweenAlpha.Begin(GameObject.Find("MultiEndGamePanel").gameObject, 0.3f, 0f);
				if (PlayerPrefs.GetString("lastJoinedRoomId") == "1")
				{
					GameObject.Find("Online Root").GetComponent<ApiClass_>().mpRoom_1();
				}
				else if (PlayerPrefs.GetString("lastJoinedRoomId") == "2")
				{
					GameObject.Find("Online Root").GetComponent<ApiClass_>().mpRoom_2();
				}
				else if (PlayerPrefs.GetString("lastJoinedRoomId") == "3")
				{
					GameObject.Find("Online Root").GetComponent<ApiClass_>().mpRoom_3();
				}
			}
			else
			{
				inGoldPanelOpen();
			}
		}
		else if (PlayerPrefs.GetString("lastJoinedRoomId") == "3")
		{
			if (PlayerPrefs.GetInt("currentGold_") >= 1000)
			{
				for (int k = 0; k < dummiesForMPEnd.Length; k++)
				{
					dummiesForMPEnd[k].SetActive(false);
				}
				returnMenuinGame();
				backButtonInFunction();
				GameObject.Find("Online Root").GetComponent<ApiClass_>().updateLastInfoStatus();
				TweenAlpha.Begin(GameObject.Find("MultiEndGamePanel").gameObject, 0.3f, 0f);
				if (PlayerPrefs.GetString("lastJoinedRoomId") == "1")
				{
					GameObject.Find("Online Root").GetComponent<ApiClass_>().mpRoom_1();
				}
				else if (PlayerPrefs.GetString("lastJoinedRoomId") == "2")
				{
					GameObject.Find("Online Root").GetComponent<ApiClass_>().mpRoom_2();
				}
				else if (PlayerPrefs.GetString("lastJoinedRoomId") == "3")
				{
					GameObject.Find("Online Root").GetComponent<ApiClass_>().mpRoom_3();
				}
			}
			else
			{
				inGoldPanelOpen();
			}
		}
	}


	/// <summary>
	/// Leaves the multiplayer result screen without a rematch. It hides the end objects, re-enables
	/// the escape key and returns to the menu. It then calls startFake on ApiClass_ and starts
	/// panelDeaktif on the end panel while that panel fades.
	/// </summary>
	public void MultiEnds_OutFunction()
	{

		for (int i = 0; i < dummiesForMPEnd.Length; i++)
		{
			dummiesForMPEnd[i].SetActive(false);
		}
		escCanClickable = true;
		returnMenuinGame();
		backButtonInFunction();
		TweenAlpha.Begin(GameObject.Find("MultiEndGamePanel").gameObject, 0.3f, 0f);
		GameObject.Find("Online Root").GetComponent<ApiClass_>().startFake();
		StartCoroutine("panelDeaktif", GameObject.Find("MultiEndGamePanel"));


	}


	/// <summary>
	/// Tournament result handler for a blue win, which is recorded as a loss of the current
	/// tournament match. In match 1 it stores tournament_firstMatch_Status = 0. In match 2, and
	/// only if match 1 was won, it stores tournament_secondMatch_Status = 0. It then shows the
	/// fixture screen with the reward labels for tournament 1, 2 or 3.
	/// </summary>
	public void blueWinsTournament_InFunction()
	{

		fiksturStartbuttonMatch1.SetActive(false);
		fiksturStartbuttonMatch2.SetActive(false);
		// The three start and reward buttons are hidden first so that only the result-specific
		// button chosen below can be active.
		getRewardButton.SetActive(false);


		if (PlayerPrefs.GetInt("isThisTournamentMatch") == 1)
		{
			if (PlayerPrefs.GetInt("tournamentMatchStatus") == 1)
			{

				PlayerPrefs.SetInt("tournament_firstMatch_Status", 0);
				print("ilk macdan gg");
				getRewardAfterFirstLoseinTournament.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("tournamentMatchStatus") == 2 && PlayerPrefs.GetInt("tournament_firstMatch_Status") == 1)
			{

				PlayerPrefs.SetInt("tournament_secondMatch_Status", 0);
				print("ikinci mac gg");

				getRewardAfterSecondLoseinTournament.SetActive(true);
			}
		}
		GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().playerTournamentMode();
		if (PlayerPrefs.GetInt("whichTournament") == 1)
		{
			GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
			FixturStarting();
			fiksturbackbuttonClose();
			// The labels hold the rewards the getReward methods parse: label 1 is paid after a
			// first-match loss, label 2 after a second-match win and label 3 after a second-match
			// loss. Tournament 1 gives 20, 150 and 100.
			afterrewCount1.GetComponent<UILabel>().text = "20";
			afterrewCount2.GetComponent<UILabel>().text = "150";
			afterrewCount3.GetComponent<UILabel>().text = "100";
		}
		else if (PlayerPrefs.GetInt("whichTournament") == 2)
		{
			GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
			FixturStarting();
			fiksturbackbuttonClose();
			afterrewCount1.GetComponent<UILabel>().text = "50";
			afterrewCount2.GetComponent<UILabel>().text = "500";
			afterrewCount3.GetComponent<UILabel>().text = "300";

		}
		else if (PlayerPrefs.GetInt("whichTournament") == 3)
		{
			GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
			FixturStarting();
			fiksturbackbuttonClose();
			afterrewCount1.GetComponent<UILabel>().text = "100";
			afterrewCount2.GetComponent<UILabel>().text = "1400";
			afterrewCount3.GetComponent<UILabel>().text = "800";
		}
		// After the fixture calls, the same button choice is applied again and the three generic
		// buttons are hidden last, so they end up inactive whatever the calls above changed.
		if (PlayerPrefs.GetInt("isThisTournamentMatch") == 1)
		{
			if (PlayerPrefs.GetInt("tournamentMatchStatus") == 1)
			{
				getRewardAfterFirstLoseinTournament.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("tournamentMatchStatus") == 2 && PlayerPrefs.GetInt("tournament_firstMatch_Status") == 1)
			{
				getRewardAfterSecondLoseinTournament.SetActive(true);
			}
		}
		fiksturStartbuttonMatch1.SetActive(false);
		fiksturStartbuttonMatch2.SetActive(false);
		getRewardButton.SetActive(false);
		GameObject.FindWithTag("goldSprite").gameObject.GetComponent<UISprite>().spriteName = "gold8";
	}


	/// <summary>
	/// Tournament result handler for a red win, which is recorded as a win of the current match. A
	/// first-match win stores status 1 and offers a second match or a return to the menu. A
	/// second-match win (after a first-match win) offers the second-win reward from label 2. Apart
	/// from that, the fixture setup and reward labels match the blue handler.
	/// </summary>
	public void redWinsTournament_InFunction()
	{
		fiksturStartbuttonMatch1.SetActive(false);
		fiksturStartbuttonMatch2.SetActive(false);
		getRewardButton.SetActive(false);
		if (PlayerPrefs.GetInt("isThisTournamentMatch") == 1)
		{
			if (PlayerPrefs.GetInt("tournamentMatchStatus") == 1)
			{

				PlayerPrefs.SetInt("tournament_firstMatch_Status", 1);
				print("ilk mac win");

			}
			else if (PlayerPrefs.GetInt("tournamentMatchStatus") == 2 && PlayerPrefs.GetInt("tournament_firstMatch_Status") == 1)
			{

				PlayerPrefs.SetInt("tournament_secondMatch_Status", 1);
				print("ikinci mac win");
			}
		}
		GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().playerTournamentMode();
		if (PlayerPrefs.GetInt("whichTournament") == 1)
		{
			GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
			FixturStarting();
			fiksturbackbuttonClose();
			afterrewCount1.GetComponent<UILabel>().text = "20";
			afterrewCount2.GetComponent<UILabel>().text = "150";
			afterrewCount3.GetComponent<UILabel>().text = "100";
		}
		else if (PlayerPrefs.GetInt("whichTournament") == 2)
		{
			GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
			FixturStarting();
			fiksturbackbuttonClose();
			afterrewCount1.GetComponent<UILabel>().text = "50";
			afterrewCount2.GetComponent<UILabel>().text = "500";
			afterrewCount3.GetComponent<UILabel>().text = "300";

		}
		else if (PlayerPrefs.GetInt("whichTournament") == 3)
		{
			GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
			FixturStarting();
			fiksturbackbuttonClose();
			afterrewCount1.GetComponent<UILabel>().text = "100";
			afterrewCount2.GetComponent<UILabel>().text = "1400";
			afterrewCount3.GetComponent<UILabel>().text = "800";
		}

		if (PlayerPrefs.GetInt("isThisTournamentMatch") == 1)
		{
			if (PlayerPrefs.GetInt("tournamentMatchStatus") == 1)
			{
				startSecondMatchAfterFirstWininTournament.SetActive(true);
				backMenuButtonAfterWin.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("tournamentMatchStatus") == 2 && PlayerPrefs.GetInt("tournament_firstMatch_Status") == 1)
			{
				getRewardAfterSecondWininTournament.SetActive(true);
			}
		}
		fiksturStartbuttonMatch1.SetActive(false);
		fiksturStartbuttonMatch2.SetActive(false);
		getRewardButton.SetActive(false);
		GameObject.FindWithTag("goldSprite").gameObject.GetComponent<UISprite>().spriteName = "gold8";
	}


	/// <summary>
	/// Shared by all three reward claims. It waits 1 s and starts successendTournament, then waits
	/// another 1 s. Only then does it clear isThisTournamentMatch and return to the menu, so later
	/// results are not treated as tournament matches.
	/// </summary>
	IEnumerator succTourAfterLossSec()
	{
		yield return new WaitForSeconds(1f);
		StartCoroutine(successendTournament());
		yield return new WaitForSeconds(1f);
		PlayerPrefs.SetInt("isThisTournamentMatch", 0);
		returnMenuinGameAfterTournamentEnds();
	}
	/// <summary>
	/// Closes the game screen first and waits 0.15 s before starting fixture match 2, so the menu
	/// teardown in backMenuafterWinGameButtonFunc runs before the new match starts.
	/// </summary>
	IEnumerator succTourAfterWinFirst()
	{
		backMenuafterWinGameButtonFunc();
		yield return new WaitForSeconds(0.15f);
		fiksturstartmatch2();
	}
	public void startSecondMatchAfterFirstWin()
	{
		StartCoroutine(succTourAfterWinFirst());
	}

	/// <summary>
	/// Pays the first-loss reward by parsing afterrewCount1's label, which the win handlers set to
	/// 20, 50 or 100 depending on the tournament. int.Parse throws if the label holds anything
	/// other than an integer. Clearing canClaimGold makes repeated taps do nothing while it stays
	/// false.
	/// </summary>
	public void getRewardAfterFirstLose()
	{
		if (canClaimGold)
		{
			StartCoroutine(canClaimGoldStatusChanger());
			canClaimGold = false;
			int currentreward = int.Parse(afterrewCount1.GetComponent<UILabel>().text);
			StartCoroutine("gainGoldAnimAfterTournamentMatch", currentreward);
			StartCoroutine(succTourAfterLossSec());
		}
	}
	/// <summary>
	/// Same claim flow as getRewardAfterFirstLose, but paid from label 2, for example 500 gold in
	/// tournament 2.
	/// </summary>
	public void getRewardAfterSecondWin()
	{
		if (canClaimGold)
		{
			StartCoroutine(canClaimGoldStatusChanger());
			canClaimGold = false;
			int currentreward = int.Parse(afterrewCount2.GetComponent<UILabel>().text);
			StartCoroutine("gainGoldAnimAfterTournamentMatch", currentreward);
			StartCoroutine(succTourAfterLossSec());
		}
	}
	/// <summary>
	/// Same claim flow, paid from label 3, for example 800 gold in tournament 3.
	/// </summary>
	public void getRewardAfterSecondLose()
	{
		if (canClaimGold)
		{
			StartCoroutine(canClaimGoldStatusChanger());
			canClaimGold = false;
			int currentreward = int.Parse(afterrewCount3.GetComponent<UILabel>().text);
			StartCoroutine("gainGoldAnimAfterTournamentMatch", currentreward);
			StartCoroutine(succTourAfterLossSec());
		}

	}



	/// <summary>
	/// Enabling the collider and setting alpha to 1 makes the fixture back button both visible and
	/// clickable; fiksturbackbuttonClose undoes both.
	/// </summary>
	public void fiksturbackbuttonOpen()
	{
		fiksturbackButton.GetComponent<BoxCollider>().enabled = true;
		fiksturbackButton.GetComponent<UISprite>().color = new Vector4(1f, 1f, 1f, 1f);
	}
	public void fiksturbackbuttonClose()
	{
		fiksturbackButton.GetComponent<BoxCollider>().enabled = false;
		fiksturbackButton.GetComponent<UISprite>().color = new Vector4(1f, 1f, 1f, 0f);
	}



	/// <summary>
	/// Returns from a finished game to the main menu. It deactivates the in-game panel, fades the
	/// menu in and removes every control-button layout whatever mode was played. It also resets the
	/// quit variables and stops a single-player replay recording, and then closes the fixture
	/// screen.
	/// </summary>
	public void backMenuafterWinGameButtonFunc()
	{


		StartCoroutine("panelDeaktif", ingamePanel);
		TweenAlpha.Begin(GameObject.Find("MainMenuButtonsPanel"), 0.55f, 1f);
		returnMenu_inGameWidgetsOutFunction();
		oneplayer_onebuttonOut();
		oneplayer_twobuttonsOut();
		twoplayers_onebuttonOut();
		twoplayers_twobuttonsOut();
		penaltyMode_oneButtonOut();
		multiplayer_red_onebuttonOut();
		multiplayer_red_twobuttonsOut();
		multiplayer_blue_onebuttonOut();
		multiplayer_blue_twobuttonsOut();
		cpuvscpuOut();
		resetAllVariablesForQuit();
		// Recording stops only when replays are on, the Everyplay object exists, a recording is
		// running and the game is not multiplayer.
		if (replayMode && GameObject.Find("Everyplay") && Everyplay.IsRecording() && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();
		}
		backButtonOutFunction();
		FixturClose();
	}



	/// <summary>
	/// Closes the end-of-game screen and returns to the menu. It restores Time.timeScale from
	/// _timeScale and fades the panel over 0.3 s. The win banners and buttons slide to their
	/// off-screen y positions (700, 803, 603, 701) over 0.4 s using easeCurveOut.
	/// </summary>
	public void whoWins_OutFunction()
	{
		Time.timeScale = _timeScale;

		TweenAlpha.Begin(GameObject.Find("EndGamePanel").gameObject, 0.3f, 0f);
		TweenPosition t1 = TweenPosition.Begin(GameObject.Find("BlueWins"), 0.4f, new Vector3(0f, 700f, 0f));
		t1.animationCurve = easeCurveOut;
		TweenPosition t2 = TweenPosition.Begin(GameObject.Find("RedWins"), 0.4f, new Vector3(0f, 700f, 0f));
		t2.animationCurve = easeCurveOut;
		TweenPosition t3 = TweenPosition.Begin(GameObject.Find("menuButtonEndGame"), 0.4f, new Vector3(0f, 803f, 0f));
		t3.animationCurve = easeCurveOut;
		TweenPosition t4 = TweenPosition.Begin(GameObject.Find("rematchButtonEndGame"), 0.4f, new Vector3(0f, 603f, 0f));
		t4.animationCurve = easeCurveOut;
		TweenPosition t5 = TweenPosition.Begin(GameObject.Find("fbShareButtonEndGame"), 0.4f, new Vector3(0f, 701f, 0f));
		t5.animationCurve = easeCurveOut;
		returnMenuinGame();
		backButtonInFunction();
		if (replayMode && GameObject.Find("Everyplay") && Everyplay.IsRecording() && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();
		}
	}

	/// <summary>
	/// Rematch version of whoWins_OutFunction: the same restore and slide-out, but it does not
	/// return to the menu and does not stop recording.
	/// </summary>
	public void whoWins_OutFunctionforRematch()
	{
		Time.timeScale = _timeScale;

		TweenAlpha.Begin(GameObject.Find("EndGamePanel").gameObject, 0.3f, 0f);
		TweenPosition t1 = TweenPosition.Begin(GameObject.Find("BlueWins"), 0.4f, new Vector3(0f, 700f, 0f));
		t1.animationCurve = easeCurveOut;
		TweenPosition t2 = TweenPosition.Begin(GameObject.Find("RedWins"), 0.4f, new Vector3(0f, 700f, 0f));
		t2.animationCurve = easeCurveOut;
		TweenPosition t3 = TweenPosition.Begin(GameObject.Find("menuButtonEndGame"), 0.4f, new Vector3(0f, 803f, 0f));
		t3.animationCurve = easeCurveOut;
		TweenPosition t4 = TweenPosition.Begin(GameObject.Find("rematchButtonEndGame"), 0.4f, new Vector3(0f, 603f, 0f));
		t4.animationCurve = easeCurveOut;
		TweenPosition t5 = TweenPosition.Begin(GameObject.Find("fbShareButtonEndGame"), 0.4f, new Vector3(0f, 701f, 0f));
		t5.animationCurve = easeCurveOut;
		backButtonInFunction();
	}
	/// <summary>
	/// Kickoff for blue. It sets the attack flags to blue and plays the whistle at once, because
	/// StartCoroutine runs the code before the first yield synchronously. After 0.1 s it toggles
	/// the ball rigidbody's isKinematic, zeroes its rotation and restarts its fade. Finally it
	/// places SoccerBall at x 0.23, y 5.85 and one unit past BluePlayer2 on z; with BluePlayer2 at
	/// z = -4, the ball goes to z = -3.
	/// </summary>
	public  IEnumerator topResetforBlue()
    {
        redttacking = false;
        blueAttacking = true;
        sira_Red = false;
        GameObject.FindWithTag("effectSource").gameObject.GetComponent<effectController>().PlayhakemDudukKisa();
        yield return new WaitForSeconds(0.1f);
        _Top.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        _Top.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        _Top.gameObject.transform.eulerAngles = Vector3.zero;
        _Top.gameObject.GetComponent<ballStart>().stopFade();
        _Top.gameObject.GetComponent<ballStart>().startFade();
        // Clearing balllastHitTagName makes the new round start with no recorded last touch.
        GameObject.Find("SoccerBall").gameObject.GetComponent<ballStart>().balllastHitTagName = string.Empty;
        GameObject.Find("SoccerBall").gameObject.transform.position = new Vector3(0.23f, 5.85f, GameObject.Find("BluePlayer2").gameObject.transform.position.z + 1f);
    }

	/// <summary>
	/// Kickoff for red, mirroring topResetforBlue. The ball goes one unit before RedPlayer2 on z,
	/// so with RedPlayer2 at z = 4 it lands at z = 3.
	/// </summary>
	public IEnumerator topResetforRed()
	{
		redttacking = true;
		blueAttacking = false;
		sira_Red = true;
		GameObject.FindWithTag("effectSource").gameObject.GetComponent<effectController>().PlayhakemDudukKisa();
		yield return new WaitForSeconds(0.1f);
		_Top.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		_Top.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		_Top.gameObject.transform.eulerAngles = Vector3.zero;
		_Top.gameObject.GetComponent<ballStart>().stopFade();
		_Top.gameObject.GetComponent<ballStart>().startFade();
		GameObject.Find("SoccerBall").gameObject.GetComponent<ballStart>().balllastHitTagName = string.Empty;
		GameObject.Find("SoccerBall").gameObject.transform.position = new Vector3(0.23f, 5.85f, GameObject.Find("RedPlayer2").gameObject.transform.position.z - 1f);
	}




	public void Kale_InFunction()
	{

	}
	public void Kale_OutFunction()
	{

	}



	/// <summary>
	/// Starts a round with a blue kickoff. It fully resets power-ups and stops their spawning,
	/// restarting it only when powerUps is set. It stops any single-player recording, resets
	/// variables and players, and delays both AI routines by 10 s. A new recording is then started.
	/// </summary>
	public void newRound()
	{
		GameObject.Find("SoccerBall").GetComponent<powerUps_>().fullReset();
		GameObject.Find("SoccerBall").GetComponent<powerUps_>().stoppowerUpSpawn();
		if (powerUps)
		{
			GameObject.Find("SoccerBall").GetComponent<powerUps_>().startpowerUpSpawn();
		}
		if (replayMode && GameObject.Find("Everyplay") && Everyplay.IsRecording() && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();
		}
		resetAllVariablesForStart();

		playersReset();
        // The ball is placed 0.1 s after this call, while everything after it in this method runs
        // in the same frame.
        StartCoroutine(topResetforBlue());
		GameObject.Find("PluginDeposu").gameObject.GetComponent<Player_AI>().resetVariables();
		// Both AI coroutines are started by name on Player_AI itself, so they belong to that
		// component rather than to MainScript.
		GameObject.Find("PluginDeposu").gameObject.GetComponent<Player_AI>().StartCoroutine("startDelay", 10f);
		GameObject.Find("PluginDeposu").gameObject.GetComponent<Player_AI>().StartCoroutine("startDelay_", 10f);
		if (replayMode && GameObject.Find("Everyplay") && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StartRecording();
		}
	}

	/// <summary>
	/// Next round after red gets the kickoff. Current power-ups are deleted but spawning is not
	/// stopped here. The AI is reset only in cpuMode, with a 10 s start delay, compared with 0.5 s
	/// in nextRoundforBlue. Any running recording is stopped before the reset and a new one is
	/// started after it.
	/// </summary>
	public void nextRoundforRed()
	{
		GameObject.Find("SoccerBall").GetComponent<powerUps_>().fullReset();
		GameObject.Find("SoccerBall").GetComponent<powerUps_>().deleteCurrentPowerUps();
		if (cpuMode)
		{
			GameObject.Find("PluginDeposu").gameObject.GetComponent<Player_AI>().resetVariables();
			GameObject.Find("PluginDeposu").gameObject.GetComponent<Player_AI>().StartCoroutine("startDelay", 10f);
			GameObject.Find("PluginDeposu").gameObject.GetComponent<Player_AI>().StartCoroutine("startDelay_", 10f);
		}
		if (replayMode && GameObject.Find("Everyplay") && Everyplay.IsRecording() && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();
		}
		playersReset();

		StartCoroutine(topResetforRed());
		if (replayMode && GameObject.Find("Everyplay") && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StartRecording();
		}
	}
	/// <summary>
	/// Next round with a blue kickoff. It matches nextRoundforRed except that in cpuMode the AI
	/// starts after only 0.5 s.
	/// </summary>
	public void nextRoundforBlue()
	{
		GameObject.Find("SoccerBall").GetComponent<powerUps_>().fullReset();
		GameObject.Find("SoccerBall").GetComponent<powerUps_>().deleteCurrentPowerUps();
		if (cpuMode)
		{
			GameObject.Find("PluginDeposu").gameObject.GetComponent<Player_AI>().resetVariables();
			GameObject.Find("PluginDeposu").gameObject.GetComponent<Player_AI>().StartCoroutine("startDelay", 0.5f);
			GameObject.Find("PluginDeposu").gameObject.GetComponent<Player_AI>().StartCoroutine("startDelay_", 0.5f);
		}
		if (replayMode && GameObject.Find("Everyplay") && Everyplay.IsRecording() && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();
		}
		playersReset();

		StartCoroutine(topResetforBlue());
		// Unlike the stop condition, starting does not check Everyplay.IsRecording.
		if (replayMode && GameObject.Find("Everyplay") && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StartRecording();
		}
	}

	/// <summary>
	/// Replay actions run only when replays are enabled, the Everyplay object exists and the game
	/// is single-player; otherwise the call does nothing.
	/// </summary>
	public void watchGoal()
	{
		if (replayMode && GameObject.Find("Everyplay") && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().WatchGoal();
		}
	}
	public void openEveryPlay()
	{
		if (replayMode && GameObject.Find("Everyplay") && PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().OpenEveryPlayPanel();
		}
	}

	/// <summary>
	/// Only single-player games get the automatic kick; multiplayer calls do nothing.
	/// </summary>
	public void fakeBotJumperAfterSingle()
	{
		if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
		{
			StartCoroutine("fakeBotJumperAfterSingleNum");
		}
	}


	/// <summary>
	/// Simulates button presses after a random wait of 0.3 to 1.5 s. It reads _cpuvscpumode from
	/// the MainObj instance rather than from this one.
	/// </summary>
	IEnumerator fakeBotJumperAfterSingleNum()
	{
		yield return new WaitForSeconds(Random.Range(0.3f, 1.5f));
		if (!GameObject.Find("MainObj").GetComponent<MainScript>()._cpuvscpumode)
		{
			// Outside CPU-vs-CPU mode, blue kicks only when sira_customizePanel is 0 or 1 and a
			// nickname is stored, holding the kick for 0 to 0.32 s.
			if (PlayerPrefs.GetInt("sira_customizePanel") == 0 || PlayerPrefs.GetInt("sira_customizePanel") == 1)
			{
				if (PlayerPrefs.GetString("myUserNickName") != string.Empty)
				{
					GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();
					yield return new WaitForSeconds(Random.Range(0f, 0.32f));
					GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
				}
			}
		}
		else
		{
			// With integer arguments Random.Range excludes the upper bound, so x is 0 or 1. The
			// two branches pick which side kicks first, with a 0.1 to 0.42 s gap before the other
			// side kicks.
			int x = Random.Range(0, 2);
			if (x == 0)
			{
				GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();
				yield return new WaitForSeconds(Random.Range(0f, 0.32f));
				GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
				yield return new WaitForSeconds(Random.Range(0.1f, 0.42f));
				GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickHold();
				yield return new WaitForSeconds(Random.Range(0f, 0.32f));
				GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickRelease();
			}
			else if (x == 1)
			{
				GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickHold();
				yield return new WaitForSeconds(Random.Range(0f, 0.32f));
				GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickRelease();
				yield return new WaitForSeconds(Random.Range(0.1f, 0.42f));
				GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();
				yield return new WaitForSeconds(Random.Range(0f, 0.32f));
				GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
			}
		}
        yield return new WaitForSeconds(0.5f);
    }
}
