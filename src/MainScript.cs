/*
 * Runs the menu side of a match and the single-player tournament. It resets scores and mode flags,
 * and starts a match in the mode and control layout chosen in match settings. It also drives a
 * four-country bracket from entry fee through country pick, match starts, animated results and
 * reward claim. Tournament progress is kept in PlayerPrefs: the tournament_ methods,
 * countrySelect, fiksturstartmatch1/2 and startMatchFunction write it, and FixturStarting reads it
 * all to replay the bracket. Most panels share one pattern: open sets a flag, activates the object
 * and fades alpha to 1; close clears the flag, fades to 0 and starts panelDeaktif.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class MainScript : MonoBehaviour {

	public GameObject MainMenuButtonsPanel_, settingsPanel, ingamePanel, endgamePanel, GoalPanelObj, AutPanelObj, everyplayPanel;
	public GameObject everyplayOpenButtonMainMenu, everyplayOpenButtoninSetMenu, cam1_, cam2_, cam3_, soundSources_, _Top;
	public GameObject fixturPanel, countrypickPanel, insuffPanel, insuffGoldinFormPanel, clickGoldPanel, dailyRewPanel, dailyRewPanelCanvas;
	public GameObject youcantrestartPanel, needAmateurPanel, needSeniorPanel, tournamentSurePanel, firstRegisterScreenPanel;
	public GameObject OnlinePanel, MuliplayerMenuPanel, MultiEndGamePanel, MultiRematchRequestPanel, ServerErrorOccurredObj, joinRoomPanelObj;
	public GameObject startingMultiplayerMatchObj, leaderBoardFullPanel, areyousureexitPanelObj, netProblemDetectedPanel, networkErrorPanelObj, firstnetworkErrorPanelObj;
	/// <summary>
	/// Bracket controls: the two match start buttons are shown by startNumeratorFor1/2, and
	/// getRewardButton is shown only at the end of a flagMoveWin coroutine. FixturOpen hides all of
	/// them before any of these coroutines run.
	/// </summary>
	public GameObject fiksturStartbuttonMatch1, fiksturStartbuttonMatch2, fiksturbackButton, getRewardButton, getRewardText, champLabel, runnerupLabel, fixCupSprite;
	public GameObject getRewardText_afterEndTournament, getRewardText_afterEndTournamentFirstLoss, getRewardText_afterEndTournamentSecLoss;
	public GameObject backMenuButtonAfterWin, startSecondMatchAfterFirstWininTournament, getRewardAfterFirstLoseinTournament, getRewardAfterSecondWininTournament, getRewardAfterSecondLoseinTournament;
	public GameObject afterrewCount1, afterrewCount2, afterrewCount3, rewAfterAfter1, rewAfterAfter2, rewAfterAfter3;
	public GameObject endGameWinSprite1, endGameWinSprite2, endGameWinSprite3, endGameMultiWinSprite1, endGameMultiWinSprite2, endGameMultiWinSprite3;
	public GameObject tournamentgoldSpriteWin, dailygoldSpriteWin, dailygoldSpriteWin2, dailygoldSpriteWin3;
	// controlButtons: 10 control sets, by the convention above multiplayer_red_onebuttonIn; cflag_rows and inProgressTournament: 4.
	public GameObject[] controlButtons, backButtons, redScoreStatusLabel, blueScoreStatusLabel, cflag_rows, inProgressTournament, dummiesForMPEnd;
	// The flag sprite names, IOC codes; countrySelect and FixturStarting index them.
	public string[] countriesIOC = { "ARG", "AUS", "BEL", "BRA", "CAN", "CHI", "CMR", "COL", "CRC", "CRO", "DEN", "ECU", "EGY", "ESP", "FRA", "GBR",
		"GER", "GHA", "GRE", "ITA", "JPN", "KOR", "MEX", "NED", "NGR", "POL", "POR", "RUS", "SUI", "SWE", "TUR", "URU", "USA" };
	public AnimationCurve easeCurveIn, easeCurveOut;
	public powerUps_ u;
	/// <summary>
	/// redTeamScore and blueTeamScore are zeroed, together with their PlayerPrefs copies and every
	/// score label, by resetAllVariablesForStart; goalThreshold starts at 5.
	/// </summary>
	public int redTeamScore, blueTeamScore, goalThreshold = 5, totalGoalCount, totalBoundCount;
	/// <summary>
	/// Time.timeScale is set back to this value on every reset, so changing it takes effect at the
	/// next match start or quit.
	/// </summary>
	public float _timeScale = 1f;
	/// <summary>
	/// While canClaimGold is false, getRewardClaimTournament does nothing; the first tap clears it.
	/// </summary>
	public bool canGoal = true, canAutTrig = true, canClaimGold = true, escapeButtonStatusEnabled = true, escCanClickable = true;
	public bool multiRematchSpamFlag = true, dailyRewardcanClosable = true, powerUps = true;
	public bool _1player, _2players, _penaltymode, _cpuvscpumode, cpuMode, oneButtonMode, endlessMode, replayMode;
	public bool gameEndFlag, macBittimi, stoppedFlag, goalWidgetEnable, canClickBack, quitFlag, sira_Red, redttacking, blueAttacking, everyPlayButtonOnRight;
	/// <summary>
	/// Each of these flags that has an open/close pair in this file is set true by the open method
	/// and false by the close method, for example inFixtureOpenFlag by FixturOpen and FixturClose.
	/// </summary>
	public bool settingsOpenFlag, redCostimizeEnable, matchSettingsEnable, tournamentOpenFlag, inFixtureOpenFlag, inSelectCountryOpenFlag;
	public bool insufficientGoldOpenFlag, insufficientGoldFormOpenFlag, inClickGoldOpenFlag, dailyRewardOpenFlag, youcantrestartFlag, tournamentSureQuitFlag;
	public bool inNeedCompleteAmateur, inNeedCompleteSenior, firstRegistertoMultiplayer, leaderBoardFullFlag, multiRematchRequestFlag, multiplayerOpenFlag;
	public bool connectionErrorOpenFlag, firstconnectionErrorOpenFlag, serverErrorOccurred, joinRoomFlag, areyousureexitPanel, inBigLeaderBoardFlag;
	public bool netProblemDetectFlag, inMultiOppSearching;

	/// <summary>
	/// Started by name, so the coroutine can also be stopped by name with StopCoroutine.
	/// </summary>
	void Start(){
		StartCoroutine ("restoreSettings");
	}

	/// <summary>
	/// Deactivates a closed panel once its fade has played; real time, so it also runs in a pause.
	/// </summary>
	IEnumerator panelDeaktif(GameObject g){
		yield return new WaitForSecondsRealtime (0.35f);
		g.SetActive (false);
	}

	/// <summary>
	/// The same for the main menu, but only after arrowActivatorTrig has hidden its arrows again,
	/// since deactivating the menu stops its coroutines.
	/// </summary>
	IEnumerator panelDeaktif2(GameObject g){
		yield return new WaitForSecondsRealtime (2.5f);
		g.SetActive (false);
	}

	/// <summary>
	/// Hides every marker, then, while a tournament is running, shows entry 0 plus the entry
	/// indexed by whichTournament. With whichTournament 2 that is entries 0 and 2. whichTournament
	/// must stay below the array length, which is 4 by the convention above.
	/// </summary>
	public void tournamentCheck(){
		for (int i = 0; i < inProgressTournament.Length; i++) {
			inProgressTournament [i].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("is_in_tournament") == 1) {
			inProgressTournament [0].SetActive (true);
			inProgressTournament [PlayerPrefs.GetInt ("whichTournament")].SetActive (true);
		}
	}

	/// <summary>
	/// Runs when a match starts and, through resetAllVariablesForQuit, when a match is left.
	/// Setting Time.timeScale from _timeScale undoes any change to it, such as a pause, from the
	/// previous match.
	/// </summary>
	public void resetAllVariablesForStart(){
		redTeamScore = 0;
		blueTeamScore = 0;
		PlayerPrefs.SetInt ("redScorePref", 0);
		PlayerPrefs.SetInt ("blueScorePref", 0);
		for (int i = 0; i < redScoreStatusLabel.Length; i++) {
			redScoreStatusLabel [i].GetComponent<UILabel> ().text = "0";
		}
		for (int i = 0; i < blueScoreStatusLabel.Length; i++) {
			blueScoreStatusLabel [i].GetComponent<UILabel> ().text = "0";
		}
		totalGoalCount = 0;
		totalBoundCount = 0;
		gameEndFlag = false;
		macBittimi = false;
		stoppedFlag = false;
		goalWidgetEnable = false;
		canGoal = true;
		canAutTrig = true;
		Time.timeScale = _timeScale;
	}

	/// <summary>
	/// Starts with the match reset, then clears the player-count, mode and attack flags;
	/// oneButtonMode, endlessMode and replayMode keep their values. The objects named SoccerBall
	/// and PluginDeposu must be active, since GameObject.Find returns null for missing or inactive
	/// objects and the calls would then throw.
	/// </summary>
	public void resetAllVariablesForQuit(){
		resetAllVariablesForStart ();
		_1player = false;
		_2players = false;
		_penaltymode = false;
		_cpuvscpumode = false;
		cpuMode = false;
		redttacking = false;
		blueAttacking = false;
		GameObject.Find ("SoccerBall").GetComponent<powerUps_> ().stoppowerUpSpawn ();
		GameObject.Find ("SoccerBall").GetComponent<powerUps_> ().deleteCurrentPowerUps ();
		GameObject.Find ("PluginDeposu").GetComponent<Player_AI> ().resetVariables ();
	}

	/// <summary>
	/// Waits one frame, so the ad request runs after the calling open method has returned and its
	/// panel is already active.
	/// </summary>
	IEnumerator requestVideoAds(){
		yield return null;
		GameObject.Find ("PluginDeposu").GetComponent<adsManager> ().requestIntAd ();
	}

	/// <summary>
	/// The match settings panel's play button. The menu is faded out but stays active, since the
	/// tournament result flows find MainMenuButtonsPanel by name when the match ends.
	/// </summary>
	public void startMatchFunction(){
		// Marks the match as local; the recording check in tournamentSureQuitCloseLEAVEGAME reads
		// this key.
		PlayerPrefs.SetInt ("isMultiplayer_", 0);
		// The endless setting is for quick matches; a tournament match ends at 5 goals.
		endlessMode = PlayerPrefs.GetInt ("endlessToggleStatus") == 1 && PlayerPrefs.GetInt ("isThisTournamentMatch") == 0;
		gameObject.GetComponent<Customization> ().MatchSettingsPanelPanelOut ();
		TweenAlpha.Begin (GameObject.Find ("MainMenuButtonsPanel"), 0.55f, 0f);
		// sira_customizePanel 0 or 1 gives one player against the CPU, with red as the CPU and
		// blue as the player under the saved nickname or YOU. A value of 2 or 3 gives two local
		// players with blank names. Any other value sets neither mode and brings in no control
		// set, but newRound still runs.
		if (PlayerPrefs.GetInt ("sira_customizePanel") == 0 || PlayerPrefs.GetInt ("sira_customizePanel") == 1) {
			_1player = true;
			cpuMode = true;
			GameObject.Find ("playerinfo_Red").GetComponent<UILabel> ().text = "CPU";
			if (PlayerPrefs.GetString ("myUserNickName") != string.Empty) {
				GameObject.Find ("playerinfo_Blue").GetComponent<UILabel> ().text = PlayerPrefs.GetString ("myUserNickName");
			} else {
				GameObject.Find ("playerinfo_Blue").GetComponent<UILabel> ().text = "YOU";
			}
			// oneButtonMode decides which of the two control sets for this mode is brought in.
			if (oneButtonMode) {
				oneplayer_onebuttonIn ();
			} else {
				oneplayer_twobuttonsIn ();
			}
			GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().arrowActivatorTrig (1);
		} else if (PlayerPrefs.GetInt ("sira_customizePanel") == 2 || PlayerPrefs.GetInt ("sira_customizePanel") == 3) {
			_2players = true;
			GameObject.Find ("playerinfo_Red").GetComponent<UILabel> ().text = string.Empty;
			GameObject.Find ("playerinfo_Blue").GetComponent<UILabel> ().text = string.Empty;
			if (oneButtonMode) {
				twoplayers_onebuttonIn ();
			} else {
				twoplayers_twobuttonsIn ();
			}
			GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().arrowActivatorTrig (2);
		}
		// Turns the flags written by fiksturstartmatch1/2 into tournamentMatchStatus 1 or 2, which
		// FixturStarting later uses to choose the result animation.
		if (PlayerPrefs.GetInt ("isThisTournamentMatch") == 1) {
			if (PlayerPrefs.GetInt ("turnuvaReadymatch1Start") == 1) {
				PlayerPrefs.SetInt ("tournamentMatchStatus", 1);
			} else if (PlayerPrefs.GetInt ("turnuvaReadymatch2Start") == 1) {
				PlayerPrefs.SetInt ("tournamentMatchStatus", 2);
			}
		}
		// The names were faded out if the last match was left from the pause.
		TweenAlpha.Begin (GameObject.Find ("playerinfo_Blue"), 0.2f, 1f);
		TweenAlpha.Begin (GameObject.Find ("playerinfo_Red"), 0.2f, 1f);
		backButtonInFunction ();
		newRound ();
	}

	/// <summary>
	/// A flag button of the country picker: the player's country, three other countries for the
	/// bracket, then the bracket opens.
	/// </summary>
	public void countrySelect(int id){
		// id indexes countriesIOC, so it must be in range. The stored code is also the sprite name
		// that FixturStarting puts on the player's flag row.
		PlayerPrefs.SetString ("currentCountry", countriesIOC [id]);
		PlayerPrefs.SetInt ("currentCountry_id", id);
		// Draws random indices until it has three distinct ones that differ from id. Example: with
		// id 5 and draws 5, 12, 12, 0, 30, the kept opponents are 12, 0 and 30. countriesIOC needs
		// at least four entries, or the loop never ends.
		List<int> opp = new List<int> ();
		while (opp.Count < 3) {
			int r = Random.Range (0, countriesIOC.Length);
			if (r != id && !opp.Contains (r)) {
				opp.Add (r);
			}
		}
		PlayerPrefs.SetInt ("oppCountry_id1", opp [0]);
		PlayerPrefs.SetInt ("oppCountry_id2", opp [1]);
		PlayerPrefs.SetInt ("oppCountry_id3", opp [2]);
		// With CountrySelected set, tournament_1 and tournament_2 reopen the bracket directly on a
		// later visit instead of the picker.
		PlayerPrefs.SetInt ("CountrySelected", 1);
		chooseCountryClose ();
		FixturStarting ();
	}

	/// <summary>
	/// Runs on scaled time, like all the flag coroutines, so nothing appears while Time.timeScale
	/// is 0. One second is when flagMove1Up finishes: a 0.5 second wait plus a 0.5 second tween.
	/// </summary>
	IEnumerator startNumeratorFor1(){
		yield return new WaitForSeconds (1f);
		fiksturStartbuttonMatch1.SetActive (true);
	}
	/// <summary>
	/// Appears 2.5 scaled seconds after the bracket opens, while the WinFirst slide (2.0 to 3.0
	/// seconds) is still moving the semifinal winners.
	/// </summary>
	IEnumerator startNumeratorFor2(){
		yield return new WaitForSeconds (2.5f);
		fiksturStartbuttonMatch2.SetActive (true);
	}
	/// <summary>
	/// Lifts a flag from the (0,1,0) set by FixturStarting to (0,36,0), starting after 0.5 seconds
	/// and ending at 1.0 second.
	/// </summary>
	IEnumerator flagMove1UpLeft(GameObject g){
		yield return new WaitForSeconds (0.5f);
		TweenPosition.Begin(g, 0.5f, new Vector3(0,36,0));
		yield return new WaitForSeconds (0.5f);
	}

	/// <summary>
	/// Same timing and target as flagMove1UpLeft; FixturStarting starts it on row 1 for the first
	/// pairing.
	/// </summary>
	IEnumerator flagMove1UpRight(GameObject g){
		yield return new WaitForSeconds (0.5f);
		TweenPosition.Begin(g, 0.5f, new Vector3(0,36,0));
		yield return new WaitForSeconds (0.5f);
	}

	/// <summary>
	/// Timeline: the flag rises to y 36 from 0.5 to 1.0 seconds, slides to x -29.5 from 2.0 to 3.0,
	/// and rises to y 60 from 3.5 to 4.0. FixturStarting uses this left variant for rows 1 and 3.
	/// </summary>
	IEnumerator flagMove1UpLeftWinFirst(GameObject g){
		yield return new WaitForSeconds (0.5f);
		TweenPosition.Begin(g, 0.5f, new Vector3(0,36,0));
		yield return new WaitForSeconds (1.5f);
		TweenPosition.Begin(g, 1.0f, new Vector3(-29.5f,36,0));
		yield return new WaitForSeconds (0.5f);
		yield return new WaitForSeconds (1f);
		TweenPosition.Begin(g, 0.5f, new Vector3(-29.5f,60,0));
		yield return new WaitForSeconds (1.5f);
	}

	/// <summary>
	/// Mirror of flagMove1UpLeftWinFirst ending at x 28. FixturStarting uses it for the player's
	/// row 0 and for row 2.
	/// </summary>
	IEnumerator flagMove1UpRightWinFirst(GameObject g){
		yield return new WaitForSeconds (0.5f);
		TweenPosition.Begin(g, 0.5f, new Vector3(0,36,0));
		yield return new WaitForSeconds (1.5f);
		TweenPosition.Begin(g, 1.0f, new Vector3(28,36,0));
		yield return new WaitForSeconds (0.5f);
		yield return new WaitForSeconds (1f);
		TweenPosition.Begin(g, 0.5f, new Vector3(28,60,0));
		yield return new WaitForSeconds (1.5f);
	}
	/// <summary>
	/// Started in the same frame as a WinFirst coroutine on the same flag. Its 4.5 second wait lets
	/// that motion end at 4.0 first. The flag then slides to (127,60) and rises to (127,100), and
	/// getRewardButton appears at 7.0 seconds. Used for row 0, when the player is champion.
	/// </summary>
	IEnumerator flagMoveWin1(GameObject g){
		yield return new WaitForSeconds (4.5f);
		TweenPosition.Begin(g, 1.0f, new Vector3(127,60,0));
		yield return new WaitForSeconds (1.5f);
		TweenPosition.Begin(g, 0.5f, new Vector3(127,100,0));
		yield return new WaitForSeconds (1f);
		getRewardButton.SetActive (true);
	}
	/// <summary>
	/// Same timing as flagMoveWin1, ending at x 70; used for row 1 as champion.
	/// </summary>
	IEnumerator flagMoveWin2(GameObject g){
		yield return new WaitForSeconds (4.5f);
		TweenPosition.Begin(g, 1.0f, new Vector3(70,60,0));
		yield return new WaitForSeconds (1.5f);
		TweenPosition.Begin(g, 0.5f, new Vector3(70,100,0));
		yield return new WaitForSeconds (1f);
		getRewardButton.SetActive (true);
	}
	/// <summary>
	/// Same timing, ending at x -70; used for row 2 as champion.
	/// </summary>
	IEnumerator flagMoveWin3(GameObject g){
		yield return new WaitForSeconds (4.5f);
		TweenPosition.Begin(g, 1.0f, new Vector3(-70,60,0));
		yield return new WaitForSeconds (1.5f);
		TweenPosition.Begin(g, 0.5f, new Vector3(-70,100,0));
		yield return new WaitForSeconds (1f);
		getRewardButton.SetActive (true);
	}
	/// <summary>
	/// Same timing, ending at x -128; used for row 3 as champion.
	/// </summary>
	IEnumerator flagMoveWin4(GameObject g){
		yield return new WaitForSeconds (4.5f);
		TweenPosition.Begin(g, 1.0f, new Vector3(-128,60,0));
		yield return new WaitForSeconds (1.5f);
		TweenPosition.Begin(g, 0.5f, new Vector3(-128,100,0));
		yield return new WaitForSeconds (1f);
		getRewardButton.SetActive (true);
	}
	/// <summary>
	/// sagAltKazanan is drawn once here as 0 or 1, since integer Random.Range excludes its upper
	/// bound. It decides the other semifinal for every later bracket showing: 0 sends row 2
	/// forward, 1 sends row 3. fiksturstartmatch2 leaves it unchanged, so the bracket stays the
	/// same between visits.
	/// </summary>
	public void fiksturstartmatch1(){
		PlayerPrefs.SetInt ("isThisTournamentMatch", 1);
		PlayerPrefs.SetInt ("turnuvaReadymatch1Start", 1);
		PlayerPrefs.SetInt ("turnuvaReadymatch2Start", 0);
		PlayerPrefs.SetInt ("sagAltKazanan", Random.Range (0, 2));
		FixturClose ();
		GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().onePlayerStart ();
	}
	/// <summary>
	/// Sets only the match 2 flag, so startMatchFunction records tournamentMatchStatus 2.
	/// </summary>
	public void fiksturstartmatch2(){
		PlayerPrefs.SetInt ("isThisTournamentMatch", 1);
		PlayerPrefs.SetInt ("turnuvaReadymatch1Start", 0);
		PlayerPrefs.SetInt ("turnuvaReadymatch2Start", 1);
		FixturClose ();
		GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().onePlayerStart ();
	}
	/// <summary>
	/// Waits one scaled second, then clears all progress keys so that a new tournament can be
	/// entered. The tournament_1completed_1time style keys are not touched, so unlocks remain.
	/// </summary>
	IEnumerator successendTournament(){
		//turnuvadan ciktigini turnuva secilebilir hale getiriyor
		yield return new WaitForSeconds (1f);
		getRewardButton.SetActive (false);
		fiksturStartbuttonMatch1.SetActive (false);
		fiksturStartbuttonMatch2.SetActive (false);
		PlayerPrefs.SetInt ("is_in_tournament", 0);
		PlayerPrefs.SetInt ("isThisTournamentMatch", 0);
		PlayerPrefs.SetInt ("turnuvaReadymatch1Start", 0);
		PlayerPrefs.SetInt ("turnuvaReadymatch2Start", 0);
		PlayerPrefs.SetInt ("tournamentMatchStatus", 0);
		PlayerPrefs.SetInt ("whichTournament", 0);
		PlayerPrefs.SetInt ("sagAltKazanan", 0);
		PlayerPrefs.SetInt ("tournamentMatchStatus", 0);
		PlayerPrefs.SetString ("currentCountry", string.Empty);
		PlayerPrefs.SetInt ("CountrySelected", 0);
		PlayerPrefs.SetInt ("currentCountry_id", 0);
		PlayerPrefs.SetInt ("oppCountry_id1", 0);
		PlayerPrefs.SetInt ("oppCountry_id2", 0);
		PlayerPrefs.SetInt ("oppCountry_id3", 0);
		PlayerPrefs.SetInt ("tournament_firstMatch_Status", 0);
		PlayerPrefs.SetInt ("tournament_secondMatch_Status", 0);
		inProgressTournament [0].SetActive (false);
		inProgressTournament [1].SetActive (false);
		inProgressTournament [2].SetActive (false);
		inProgressTournament [3].SetActive (false);
		FixturClose ();
	}
	/// <summary>
	/// The amount paid is whatever getRewardText shows, which FixturStarting set for the result.
	/// int.Parse throws if the label holds anything but an integer. Example: a runner-up in
	/// tournament 2 has 300 on the label, so 300 is passed to gainGoldAnimTournament. Clearing
	/// canClaimGold right away makes a repeated tap do nothing.
	/// </summary>
	public void getRewardClaimTournament(){
		if (canClaimGold) {
			StartCoroutine (canClaimGoldStatusChanger ());
			canClaimGold = false;


			int picked_goldForGoldMove = int.Parse (getRewardText.GetComponent<UILabel> ().text);
			StartCoroutine ("gainGoldAnimTournament", picked_goldForGoldMove);
			StartCoroutine (successendTournament ());

		}
	}
	//BUTON OPENERS AND CLOSERS!!!
	public void FixturStarting(){
		// FixturOpen runs first, so the result buttons are hidden before the coroutines below can
		// reveal them.
		FixturOpen ();
		// Prizes, champion then runner-up: tournament 1 pays 250/100, tournament 2 pays 600/300,
		// tournament 3 pays 1500/800. The cup tint changes with the tier, and any other
		// whichTournament leaves labels and tint unchanged.
		if(PlayerPrefs.GetInt("whichTournament") == 1){
			champLabel.GetComponent<UILabel> ().text = "250";
			runnerupLabel.GetComponent<UILabel> ().text = "100";
			fixCupSprite.GetComponent<UISprite>().color = new Vector4(186.0f/255.0f, 125.0f/255.0f, 18.0f/255.0f, 1f);
		}
		else if(PlayerPrefs.GetInt("whichTournament") == 2){
			champLabel.GetComponent<UILabel> ().text = "600";
			runnerupLabel.GetComponent<UILabel> ().text = "300";
			fixCupSprite.GetComponent<UISprite>().color = new Vector4(251.0f/255.0f, 251.0f/255.0f, 251.0f/255.0f, 1f);
		}
		else if(PlayerPrefs.GetInt("whichTournament") == 3){
			champLabel.GetComponent<UILabel> ().text = "1500";
			runnerupLabel.GetComponent<UILabel> ().text = "800";
			fixCupSprite.GetComponent<UISprite>().color = new Vector4(220.0f/255.0f, 255.0f/255.0f, 0.0f/255.0f, 1f);
		}

		// Snaps all four rows back to (0,1,0) in 0.01 seconds, so each opening replays the whole
		// bracket from the same start.
		TweenPosition.Begin(cflag_rows[0], 0.01f, new Vector3(0f,1,0));
		TweenPosition.Begin(cflag_rows[1], 0.01f, new Vector3(0f,1,0));
		TweenPosition.Begin(cflag_rows[2], 0.01f, new Vector3(0f,1,0));
		TweenPosition.Begin(cflag_rows[3], 0.01f, new Vector3(0f,1,0));

		cflag_rows [0].GetComponent<UISprite> ().spriteName = PlayerPrefs.GetString ("currentCountry");
		cflag_rows [1].GetComponent<UISprite> ().spriteName = countriesIOC[PlayerPrefs.GetInt ("oppCountry_id1")];
		cflag_rows [2].GetComponent<UISprite> ().spriteName = countriesIOC[PlayerPrefs.GetInt ("oppCountry_id2")];
		cflag_rows [3].GetComponent<UISprite> ().spriteName = countriesIOC[PlayerPrefs.GetInt ("oppCountry_id3")];
		// tournamentMatchStatus 0 means no match has been played yet: only the first pairing (the
		// player and row 1) rises, and the match 1 button follows.
		if (PlayerPrefs.GetInt ("tournamentMatchStatus") == 0) {

			StartCoroutine ("flagMove1UpLeft", cflag_rows[0]);
			StartCoroutine ("flagMove1UpRight", cflag_rows[1]);
			StartCoroutine (startNumeratorFor1 ());
		}
		//ilk macı kazandım
		else if(PlayerPrefs.GetInt ("tournamentMatchStatus") != 0){
			if (PlayerPrefs.GetInt ("tournamentMatchStatus") == 1) {
				// A tournament_firstMatch_Status of 1 moves the player on and waits for match 2.
				// Any other value pays the smallest reward and plays the final between row 1 and
				// the other semifinal winner without the player.
				if (PlayerPrefs.GetInt ("tournament_firstMatch_Status") == 1) {
					StartCoroutine ("flagMove1UpRightWinFirst", cflag_rows[0]);
					if (PlayerPrefs.GetInt ("sagAltKazanan") == 0) {
						StartCoroutine ("flagMove1UpRightWinFirst", cflag_rows[2]);
					} else {
						StartCoroutine ("flagMove1UpLeftWinFirst", cflag_rows[3]);
					}
					
					StartCoroutine (startNumeratorFor2 ());
				//ilk macta kaybettim
				} else {
					if (PlayerPrefs.GetInt ("whichTournament") == 1) {
						getRewardText_afterEndTournamentFirstLoss.GetComponent<UILabel> ().text = "25";
						getRewardText.GetComponent<UILabel> ().text = "25";
					}
					else if (PlayerPrefs.GetInt ("whichTournament") == 2) {
						getRewardText_afterEndTournamentFirstLoss.GetComponent<UILabel> ().text = "60";
						getRewardText.GetComponent<UILabel> ().text = "60";
					}
					else if (PlayerPrefs.GetInt ("whichTournament") == 3) {
						getRewardText_afterEndTournamentFirstLoss.GetComponent<UILabel> ().text = "200";
						getRewardText.GetComponent<UILabel> ().text = "200";
					}

					StartCoroutine ("flagMove1UpLeftWinFirst", cflag_rows[1]);
					if (PlayerPrefs.GetInt ("sagAltKazanan") == 0) {
						StartCoroutine ("flagMove1UpRightWinFirst", cflag_rows[2]);
					} else {
						StartCoroutine ("flagMove1UpLeftWinFirst", cflag_rows[3]);
					}
					// Even odds for that final: 0 makes row 1 champion, and 1 makes the other
					// semifinal winner champion. In either case getRewardButton appears when the
					// flag stops.
					int a = Random.Range (0, 2);
					if (a == 0) {
						StartCoroutine ("flagMoveWin2", cflag_rows[1]);
					} else {
						if (PlayerPrefs.GetInt ("sagAltKazanan") == 0) {
							StartCoroutine ("flagMoveWin3", cflag_rows[2]);
						} else {
							StartCoroutine ("flagMoveWin4", cflag_rows[3]);
						}
					}
				}
			}
			//karşı karsıya gelmis
			else if (PlayerPrefs.GetInt ("tournamentMatchStatus") == 2) {
				//ikinci macın cikanlarını bul
				if (PlayerPrefs.GetInt ("tournament_secondMatch_Status") == 1) {
					if (PlayerPrefs.GetInt ("whichTournament") == 1) {
						PlayerPrefs.SetInt ("tournament_1completed_1time", 1);
						getRewardText_afterEndTournament.GetComponent<UILabel> ().text = "250";
						getRewardText.GetComponent<UILabel> ().text = "250";
						print ("1 - 250");
					}
					else if (PlayerPrefs.GetInt ("whichTournament") == 2) {
						PlayerPrefs.SetInt ("tournament_2completed_1time", 1);
						getRewardText_afterEndTournament.GetComponent<UILabel> ().text = "600";
						getRewardText.GetComponent<UILabel> ().text = "600";
						print ("2 - 600");
					}
					else if (PlayerPrefs.GetInt ("whichTournament") == 3) {
						PlayerPrefs.SetInt ("tournament_2completed_1time", 1);
						getRewardText_afterEndTournament.GetComponent<UILabel> ().text = "1500";
						getRewardText.GetComponent<UILabel> ().text = "1500";
						print ("3 - 1500");
					}
					StartCoroutine ("flagMove1UpRightWinFirst", cflag_rows[0]);
					if (PlayerPrefs.GetInt ("sagAltKazanan") == 0) {
						StartCoroutine ("flagMove1UpRightWinFirst", cflag_rows[2]);
					} else {
						StartCoroutine ("flagMove1UpLeftWinFirst", cflag_rows[3]);
					}
					
					StartCoroutine ("flagMoveWin1", cflag_rows[0]);
				//ikinci macta kaybettim
				} else {
					// The player reached the final and lost it: the runner-up prize is shown, and
					// the other semifinal winner takes the champion spot.
					if (PlayerPrefs.GetInt ("whichTournament") == 1) {
						getRewardText_afterEndTournamentSecLoss.GetComponent<UILabel> ().text = "100";
						getRewardText.GetComponent<UILabel> ().text = "100";
					}
					else if (PlayerPrefs.GetInt ("whichTournament") == 2) {
						getRewardText_afterEndTournamentSecLoss.GetComponent<UILabel> ().text = "300";
						getRewardText.GetComponent<UILabel> ().text = "300";
					}
					else if (PlayerPrefs.GetInt ("whichTournament") == 3) {
						getRewardText_afterEndTournamentSecLoss.GetComponent<UILabel> ().text = "800";
						getRewardText.GetComponent<UILabel> ().text = "800";
					}
					StartCoroutine ("flagMove1UpRightWinFirst", cflag_rows[0]);
					if (PlayerPrefs.GetInt ("sagAltKazanan") == 0) {
						StartCoroutine ("flagMove1UpRightWinFirst", cflag_rows[2]);
					} else {
						StartCoroutine ("flagMove1UpLeftWinFirst", cflag_rows[3]);
					}
					if (PlayerPrefs.GetInt ("sagAltKazanan") == 0) {
						StartCoroutine ("flagMoveWin3", cflag_rows[2]);
					} else {
						StartCoroutine ("flagMoveWin4", cflag_rows[3]);
					}
				}
			}
		}
	}
	/// <summary>
	/// Closes the bracket and returns to the tournament choice screen through MainMenuScript.
	/// </summary>
	public void fixturBack(){
		FixturClose ();
		GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().playerTournamentMode ();
	}

	/// <summary>
	/// Every start, result and reward button is hidden, so only what FixturStarting's coroutines
	/// enable will show. The panel is activated before the fade-in so the tween acts on a live
	/// object.
	/// </summary>
	public void FixturOpen(){
		fiksturbackbuttonOpen ();

		backMenuButtonAfterWin.SetActive (false);
		startSecondMatchAfterFirstWininTournament.SetActive (false);
		getRewardAfterFirstLoseinTournament.SetActive (false);
		getRewardAfterSecondWininTournament.SetActive (false);
		getRewardAfterSecondLoseinTournament.SetActive (false);

		fiksturStartbuttonMatch1.SetActive (false);
		fiksturStartbuttonMatch2.SetActive (false);
		getRewardButton.SetActive (false);

		inFixtureOpenFlag = true;
		fixturPanel.SetActive (true);
		TweenAlpha.Begin (fixturPanel, 0.3f, 1f);

	}
	/// <summary>
	/// The buttons are hidden at once while the panel fades; panelDeaktif is started with the
	/// panel and deactivates it after the 0.3 second fade.
	/// </summary>
	public void FixturClose(){
		getRewardButton.SetActive (false);
		fiksturStartbuttonMatch1.SetActive (false);
		fiksturStartbuttonMatch2.SetActive (false);
		inFixtureOpenFlag = false;
		StartCoroutine ("panelDeaktif", fixturPanel);
		TweenAlpha.Begin (fixturPanel, 0.3f, 0f);
	}
	/// <summary>
	/// Also starts an ad request on the next frame through requestVideoAds.
	/// </summary>
	public void insuffGoldOpen(){
		StartCoroutine (requestVideoAds ());
		insufficientGoldOpenFlag = true;
		insuffPanel.SetActive (true);
		TweenAlpha.Begin (insuffPanel, 0.3f, 1f);
	}
	public void insuffGoldClose(){
		insufficientGoldOpenFlag = false;
		StartCoroutine ("panelDeaktif", insuffPanel);
		TweenAlpha.Begin (insuffPanel, 0.3f, 0f);
	}

	/// <summary>
	/// Besides opening the panel, moves the four Customization dummies and every dummiesForMPEnd
	/// object to (1000,1000,1000) until insuffGold_formClose puts them back.
	/// </summary>
	public void insuffGold_formOpen(){
		StartCoroutine (requestVideoAds ());
		insufficientGoldFormOpenFlag = true;
		insuffGoldinFormPanel.SetActive (true);
		TweenAlpha.Begin (insuffGoldinFormPanel, 0.3f, 1f);
		Vector3 far = new Vector3 (1000f, 1000f, 1000f);
		gameObject.GetComponent<Customization>().dummybluepivot.transform.position = far;
		gameObject.GetComponent<Customization>().dummyblueguard.transform.position = far;
		gameObject.GetComponent<Customization>().dummyredpivot.transform.position = far;
		gameObject.GetComponent<Customization>().dummyredguard.transform.position = far;
		for(int i = 0;i<dummiesForMPEnd.Length;i++){
			dummiesForMPEnd [i].transform.position = far;
		}
	}
	/// <summary>
	/// Restores the dummies from startDummyPositions: entries 0 to 3 go to the four named dummies,
	/// and entries 4 onward go to dummiesForMPEnd in order. The array needs at least 4 +
	/// dummiesForMPEnd.Length entries, for example 6 with two end-screen dummies.
	/// </summary>
	public void insuffGold_formClose(){
		insufficientGoldFormOpenFlag = false;
		StartCoroutine ("panelDeaktif", insuffGoldinFormPanel);
		TweenAlpha.Begin (insuffGoldinFormPanel, 0.3f, 0f);
		gameObject.GetComponent<Customization>().dummybluepivot.transform.position = gameObject.GetComponent<Customization>().startDummyPositions[0];
		gameObject.GetComponent<Customization>().dummyblueguard.transform.position = gameObject.GetComponent<Customization>().startDummyPositions[1];
		gameObject.GetComponent<Customization>().dummyredpivot.transform.position = gameObject.GetComponent<Customization>().startDummyPositions[2];
		gameObject.GetComponent<Customization>().dummyredguard.transform.position = gameObject.GetComponent<Customization>().startDummyPositions[3];
		for(int i = 0;i<dummiesForMPEnd.Length;i++){
			dummiesForMPEnd [i].transform.position = gameObject.GetComponent<Customization>().startDummyPositions[4 + i];
		}
	}

	/// <summary>
	/// Activates both the panel and its canvas but fades only the panel, then has MainMenuScript
	/// run dailyAc.
	/// </summary>
	public void dailyRewPanelOpen(){
		dailyRewardOpenFlag = true;
		dailyRewPanel.SetActive (true);
		dailyRewPanelCanvas.SetActive (true);
		TweenAlpha.Begin (dailyRewPanel, 0.3f, 1f);
		GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().dailyAc ();
	}
	/// <summary>
	/// Fades only dailyRewPanel, over 0.2 seconds; both objects are deactivated 0.35 real seconds
	/// later.
	/// </summary>
	public void dailyRewPanelClose(){
		dailyRewardOpenFlag = false;
		StartCoroutine ("panelDeaktif", dailyRewPanel);
		StartCoroutine ("panelDeaktif", dailyRewPanelCanvas);
		TweenAlpha.Begin (dailyRewPanel, 0.2f, 0f);
	}

	public void youCantRestartOpen(){
		youcantrestartFlag = true;
		youcantrestartPanel.SetActive (true);
		TweenAlpha.Begin (youcantrestartPanel, 0.3f, 1f);
	}
	public void youCantRestartClose(){
		youcantrestartFlag = false;
		StartCoroutine ("panelDeaktif", youcantrestartPanel);
		TweenAlpha.Begin (youcantrestartPanel, 0.3f, 0f);
	}

	public void amateurNeedOpen(){
		inNeedCompleteAmateur = true;
		needAmateurPanel.SetActive (true);
		TweenAlpha.Begin (needAmateurPanel, 0.3f, 1f);
	}
	public void amateurNeedClose(){
		StartCoroutine ("panelDeaktif", needAmateurPanel);
		inNeedCompleteAmateur = false;
		TweenAlpha.Begin (needAmateurPanel, 0.3f, 0f);
	}

	public void firstRegisterOpen(){
		firstRegistertoMultiplayer = true;
		firstRegisterScreenPanel.SetActive (true);
		TweenAlpha.Begin (firstRegisterScreenPanel, 0.3f, 1f);
	}
	/// <summary>
	/// Also makes the escape button clickable again through escCanClickable.
	/// </summary>
	public void firstRegisterClose(){
		StartCoroutine ("panelDeaktif", firstRegisterScreenPanel);
		firstRegistertoMultiplayer = false;
		escCanClickable = true;
		TweenAlpha.Begin (firstRegisterScreenPanel, 0.3f, 0f);
	}
	public void requestVideoAdsFunc(){
		StartCoroutine (requestVideoAds ());
	}
	/// <summary>
	/// Same dummy handling as insuffGold_formOpen, so the same startDummyPositions layout is needed
	/// when inGoldPanelClose restores them.
	/// </summary>
	public void inGoldPanelOpen(){
		StartCoroutine (requestVideoAds ());
		inClickGoldOpenFlag = true;
		clickGoldPanel.SetActive (true);
		TweenAlpha.Begin (clickGoldPanel, 0.3f, 1f);
		Vector3 far = new Vector3 (1000f, 1000f, 1000f);
		gameObject.GetComponent<Customization>().dummybluepivot.transform.position = far;
		gameObject.GetComponent<Customization>().dummyblueguard.transform.position = far;
		gameObject.GetComponent<Customization>().dummyredpivot.transform.position = far;
		gameObject.GetComponent<Customization>().dummyredguard.transform.position = far;
		for(int i = 0;i<dummiesForMPEnd.Length;i++){
			dummiesForMPEnd [i].transform.position = far;
		}
	}
	public void inGoldPanelClose(){
		StartCoroutine ("panelDeaktif", clickGoldPanel);
		inClickGoldOpenFlag = false;
		TweenAlpha.Begin (clickGoldPanel, 0.3f, 0f);
		gameObject.GetComponent<Customization>().dummybluepivot.transform.position = gameObject.GetComponent<Customization>().startDummyPositions[0];
		gameObject.GetComponent<Customization>().dummyblueguard.transform.position = gameObject.GetComponent<Customization>().startDummyPositions[1];
		gameObject.GetComponent<Customization>().dummyredpivot.transform.position = gameObject.GetComponent<Customization>().startDummyPositions[2];
		gameObject.GetComponent<Customization>().dummyredguard.transform.position = gameObject.GetComponent<Customization>().startDummyPositions[3];
		for(int i = 0;i<dummiesForMPEnd.Length;i++){
			dummiesForMPEnd [i].transform.position = gameObject.GetComponent<Customization>().startDummyPositions[4 + i];
		}
	}

	public void tournamentSureQuitOpen(){
		tournamentSureQuitFlag = true;
		tournamentSurePanel.SetActive (true);
		TweenAlpha.Begin (tournamentSurePanel, 0.3f, 1f);
	}
	public void tournamentSureQuitClose(){
		StartCoroutine ("panelDeaktif", tournamentSurePanel);
		tournamentSureQuitFlag = false;
		TweenAlpha.Begin (tournamentSurePanel, 0.3f, 0f);
	}
	/// <summary>
	/// Confirms leaving a tournament match: closes the prompt, fades the in-game panel out,
	/// requests the interstitial and fades the main menu back in. The main menu was only faded out,
	/// not deactivated, by startMatchFunction. All ten control sets are then taken out, whichever
	/// one was in use, before the quit reset.
	/// </summary>
	public void tournamentSureQuitCloseLEAVEGAME(){
		StartCoroutine ("panelDeaktif", tournamentSurePanel);
		tournamentSureQuitFlag = false;
		TweenAlpha.Begin (tournamentSurePanel, 0.3f, 0f);

		StartCoroutine ("panelDeaktif", ingamePanel);
		GameObject.Find ("PluginDeposu").gameObject.GetComponent<adsManager> ().showIntAd ();
		TweenAlpha.Begin (GameObject.Find ("MainMenuButtonsPanel"), 0.55f, 1f);
		returnMenu_inGameWidgetsOutFunction ();
		oneplayer_onebuttonOut ();
		oneplayer_twobuttonsOut ();
		twoplayers_onebuttonOut ();
		twoplayers_twobuttonsOut ();
		penaltyMode_oneButtonOut ();
		multiplayer_red_onebuttonOut ();
		multiplayer_red_twobuttonsOut ();
		multiplayer_blue_onebuttonOut ();
		multiplayer_blue_twobuttonsOut ();
		cpuvscpuOut ();
		resetAllVariablesForQuit ();
		// Recording is stopped only for a local match with replayMode on. The GameObject.Find
		// check comes first, so Everyplay.IsRecording is reached only when an object named
		// Everyplay exists.
		if (replayMode && GameObject.Find ("Everyplay") && Everyplay.IsRecording () && (PlayerPrefs.GetInt ("isMultiplayer_") == 0)) {
			GameObject.Find ("Everyplay").gameObject.GetComponent<EveryplayRecButtons> ().StopRecording ();
		}
	}

	public void seniorNeedOpen(){
		inNeedCompleteSenior = true;
		needSeniorPanel.SetActive (true);
		TweenAlpha.Begin (needSeniorPanel, 0.3f, 1f);
	}
	public void seniorNeedClose(){
		StartCoroutine ("panelDeaktif", needSeniorPanel);
		inNeedCompleteSenior = false;
		TweenAlpha.Begin (needSeniorPanel, 0.3f, 0f);
	}

	public void chooseCountryOpen(){
		inSelectCountryOpenFlag = true;
		countrypickPanel.SetActive (true);
		TweenAlpha.Begin (countrypickPanel, 0.3f, 1f);
	}
	public void chooseCountryClose(){
		StartCoroutine ("panelDeaktif", countrypickPanel);
		inSelectCountryOpenFlag = false;
		TweenAlpha.Begin (countrypickPanel, 0.3f, 0f);
	}

	/// <summary>
	/// Entry costs 100 gold. Example: with 150 gold, the coin effect plays, the picker opens, and
	/// 50 is saved and written to every gold bar label. whichTournament becomes 1, so
	/// tournamentCheck shows markers 0 and 1. With less than 100 gold, the insufficient gold panel
	/// opens instead.
	/// </summary>
	public void tournament_1(){
		if (PlayerPrefs.GetInt ("is_in_tournament") == 0) {
			if (PlayerPrefs.GetInt ("currentGold_") >= 100) {
				GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().coin_spending ();
				chooseCountryOpen (); GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().closeTournamentModeScreen ();
				PlayerPrefs.SetInt ("currentGold_", PlayerPrefs.GetInt ("currentGold_") - 100);
				for(int i=0; i < gameObject.GetComponent<Customization>().goldBarLabels.Length;i++){
					gameObject.GetComponent<Customization>().goldBarLabels[i].GetComponent<UILabel>().text = PlayerPrefs.GetInt ("currentGold_").ToString();
				}
				PlayerPrefs.SetInt ("is_in_tournament", 1);
				PlayerPrefs.SetInt ("whichTournament", 1);
				tournamentCheck ();
			} else 
				insuffGoldOpen ();
		} else if (PlayerPrefs.GetInt ("is_in_tournament") == 1) {
			// The player is already in a tournament. With a country chosen, the bracket replays
			// from the saved progress; otherwise the picker opens again. This branch resumes
			// whichever tournament is running, since FixturStarting reads whichTournament itself.
			if (PlayerPrefs.GetInt ("CountrySelected") == 1) {
				print("sonradan girdin fikstur acildi");
				GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().closeTournamentModeScreen ();
				FixturStarting ();
			} else {
				GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().closeTournamentModeScreen ();
				chooseCountryOpen ();
			}

		}
	}
	/// <summary>
	/// Opens only after tournament_1completed_1time is 1, which FixturStarting writes when the
	/// player wins tournament 1; before that, needAmateurPanel opens. Entry costs 300 gold, for
	/// example 450 becomes 150, with the same resume branch as tournament_1.
	/// </summary>
	public void tournament_2(){
		if (PlayerPrefs.GetInt ("tournament_1completed_1time") == 1) {
			if (PlayerPrefs.GetInt ("is_in_tournament") == 0) {
				if (PlayerPrefs.GetInt ("currentGold_") >= 300) {
					GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().coin_spending ();
					chooseCountryOpen ();
					GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().closeTournamentModeScreen ();
					PlayerPrefs.SetInt ("currentGold_", PlayerPrefs.GetInt ("currentGold_") - 300);
					for(int i=0; i < gameObject.GetComponent<Customization>().goldBarLabels.Length;i++){
						gameObject.GetComponent<Customization>().goldBarLabels[i].GetComponent<UILabel>().text = PlayerPrefs.GetInt ("currentGold_").ToString();
					}
					PlayerPrefs.SetInt ("is_in_tournament", 1);
					PlayerPrefs.SetInt ("whichTournament", 2);
					tournamentCheck ();
				} else 
					insuffGoldOpen ();
			} else if (PlayerPrefs.GetInt ("is_in_tournament") == 1) {
				if (PlayerPrefs.GetInt ("CountrySelected") == 1) {
					print("sonradan girdin fikstur acildi");
					GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().closeTournamentModeScreen ();
					FixturStarting ();
				} else {
					GameObject.Find ("MainMenuButtonsPanel").GetComponent<MainMenuScript> ().closeTournamentModeScreen ();
					chooseCountryOpen ();
				}

			}			
		} else {
			print ("amateur tamamla");
			amateurNeedOpen ();
		}
	}
}
