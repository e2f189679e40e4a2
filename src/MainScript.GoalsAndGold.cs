/*
 * Runs the goal, out-of-bounds and gold-reward sequences as coroutines that share this class's
 * score, mode and UI fields. A goal coroutine slows the crowd, plays effects, raises and saves the
 * score, and shows the goal panel. It then hides the panel, stops recording and slides the replay
 * button, and either ends the match or hands the next round to the other side. Out-of-bounds
 * coroutines whistle, flash the out panel and start the next round. The gold coroutines add to the
 * PlayerPrefs gold total, fly reward sprites and refresh the gold labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class MainScript : MonoBehaviour {

	/// <summary>
	/// Must be started with StartCoroutine: its two waits span 3.7 s of scaled time, during which
	/// goalWidgetEnable stays true and the back button stays hidden.
	/// </summary>
	public IEnumerator redGoal_InFunction()
	{
		// The crowd slows to 0.085 for the whole sequence and goes back to 0.6 only when the
		// coroutine reaches its last line, so stopping it early leaves the crowd slow.
		GameObject.Find("PluginDeposu").gameObject.GetComponent<crowdControl>().redCrowdSpeed = 0.085f;
		goalWidgetEnable = true;

		// The replay button slides in only in single player with replay mode on and
		// EVERYPLAYFULLCLOSE not set to 1.
		if(replayMode&&PlayerPrefs.GetInt("isMultiplayer_")==0&&PlayerPrefs.GetInt("EVERYPLAYFULLCLOSE")!=1)
		{
			everyplayPanel.SetActive(true);
			TweenPosition tweenPos = TweenPosition.Begin(GameObject.Find("replayButton"), 0.6f, new Vector3(0f,-250f,0f));
			tweenPos.animationCurve=easeCurveIn;
		}

		// These tests use redTeamScore+1 because the score is raised only further down, so +1 is
		// the score this goal produces. With goalThreshold 3 and redTeamScore 2, the second branch
		// runs.
		if(!endlessMode&&redTeamScore+1 != goalThreshold)
		{
			// Each of the five calls looks up the tagged object again and calls PlayBasket on it.
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
		}
		else if(!endlessMode&&redTeamScore+1 == goalThreshold)
		{
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			// Only the goal that reaches goalThreshold outside endless mode adds PlaymacSonu and
			// sets macBittimi, before the score has changed.
			GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().PlaymacSonu ();
			macBittimi=true;
		}
		else if(endlessMode&&redTeamScore+1 != goalThreshold)
		{
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
		}

		// The new score is written to redScorePref right away, so the stored value is current even
		// if the coroutine is stopped during its waits.
		redTeamScore +=1;
		PlayerPrefs.SetInt ("redScorePref",redTeamScore);
		totalGoalCount +=1;
		// Every label in redScoreStatusLabel gets the same text.
		for (int i = 0; i < redScoreStatusLabel.Length; i++) 
		{
			redScoreStatusLabel[i].gameObject.GetComponent<UILabel>().text = redTeamScore.ToString();
		}

		// The back button stays hidden and unclickable until backButtonInFunction runs near the
		// end.
		backButtonOutFunction ();
		canClickBack = false;
		// Slow motion applies only in single player: with _timeScale 1 the game runs at 0.75.
		if(PlayerPrefs.GetInt ("isMultiplayer_")==0){
		Time.timeScale = _timeScale*0.75f;
		}



		// GameObject.Find returns only active objects, so the GoalPanel and goalSprite lookups
		// below need them active by this point.
		GoalPanelObj.SetActive (true);

		// Both teams share one panel and sprite; only the sprite name differs.
		GameObject.Find("goalSprite").gameObject.GetComponent<UISprite>().spriteName="redGoal";
		TweenAlpha.Begin(GameObject.Find("GoalPanel").gameObject, 0.1f, 1f);

		TweenScale.Begin(GameObject.Find("goalSprite").gameObject, 0.2f, new Vector3(0.8481383f,1.914153f,0.7117156f));

		// WaitForSeconds counts scaled time, so at a 0.75 scale this 3.2 s wait lasts about 4.27
		// real seconds.
		yield return new WaitForSeconds (3.2f);
		TweenScale.Begin(GameObject.Find("goalSprite").gameObject, 0.2f, new Vector3(0f,0f,0f));
		TweenAlpha.Begin(GameObject.Find("GoalPanel").gameObject, 0.1f, 0f);
		// panelDeaktif is started by name and runs on its own; this coroutine goes on without
		// waiting for it.
		StartCoroutine ("panelDeaktif", GoalPanelObj);

	

		// The GameObject in the condition tests true only when an active object named Everyplay
		// exists, so recording stops only if one is found.
		if(replayMode&&GameObject.Find("Everyplay")&&PlayerPrefs.GetInt("isMultiplayer_")==0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();
		}

		// everyPlayButtonOnRight flips on each goal, so the button leaves to x=1200 and next time
		// to x=-1200, then back again.
		if (replayMode && everyPlayButtonOnRight && PlayerPrefs.GetInt ("isMultiplayer_") == 0 && PlayerPrefs.GetInt ("EVERYPLAYFULLCLOSE") != 1)
		{
			everyplayPanel.SetActive(true);
			TweenPosition tweenPos = TweenPosition.Begin(GameObject.Find("replayButton"), 0.6f, new Vector3(1200f,-250f,0f));
			tweenPos.animationCurve=easeCurveOut;
			everyPlayButtonOnRight=false;

		}
		else if( replayMode && !everyPlayButtonOnRight&&PlayerPrefs.GetInt("isMultiplayer_")==0&&PlayerPrefs.GetInt("EVERYPLAYFULLCLOSE")!=1)
		{
			everyplayPanel.SetActive(true);
			TweenPosition tweenPos = TweenPosition.Begin(GameObject.Find("replayButton"), 0.6f, new Vector3(-1200f,-250f,0f));
			tweenPos.animationCurve=easeCurveOut;
			everyPlayButtonOnRight=true;

		}

		// Control returns only after this extra half second.
		yield return new WaitForSeconds (0.5f);

		backButtonInFunction ();
		// The scale goes back to _timeScale even in multiplayer, where it was never lowered.
		Time.timeScale = _timeScale;

		// Outside endless mode, a goal that reaches goalThreshold ends the match; any other goal
		// passes the turn to blue.
		if(!endlessMode)
		{
			// Equality is tested, not >=, so the match ends only on the goal that hits the
			// threshold exactly.
			if (redTeamScore == goalThreshold) {
				// The ad coroutine runs until its first wait and then yields. gameEndFlag and the
				// win routine below therefore run before showIntAd is called.
				StartCoroutine(gameAndAdsinComing());
				gameEndFlag = true;

				if (PlayerPrefs.GetInt ("isMultiplayer_") == 0) {

					// With isThisTournamentMatch 0 this calls redWins_InFunction; otherwise it
					// calls blueWinsTournament_InFunction. Both paths stop power-up spawns on
					// SoccerBall.
					if (PlayerPrefs.GetInt ("isThisTournamentMatch") == 0) {
						redWins_InFunction ();
						GameObject.Find("SoccerBall").GetComponent<powerUps_>().stoppowerUpSpawn();
					} else {
						blueWinsTournament_InFunction ();
						GameObject.Find("SoccerBall").GetComponent<powerUps_>().stoppowerUpSpawn();
					}
	
				}		
				else if(PlayerPrefs.GetInt ("isMultiplayer_") == 1)
				{
					// In multiplayer red passes 0 to MultiEnds_InFunction; blue's coroutine passes
					// 1.
					MultiEnds_InFunction (0);
				}
			} 
			else {
				// sira_Red is set to false before the blue round starts.
				sira_Red = false;
				nextRoundforBlue();
			}
		}
		else
		{
			if (redTeamScore == goalThreshold) {
				StartCoroutine(gameAndAdsinComing());
				gameEndFlag = true;
				redWins_InFunction();

			}
			else {
				// In endless mode every seventh red goal (7, 14, 21) also starts an ad, and play
				// still goes on to the next round.
				if(redTeamScore%7==0)
				{
					StartCoroutine(gameAndAdsinComingEndless());
				}
				nextRoundforBlue();
			}
		}


		// Reached only when the coroutine runs to the end; this clears the goal flag and lets the
		// crowd speed up again.
		goalWidgetEnable = false;
		Debug.Log ("red goal");
		GameObject.Find("PluginDeposu").gameObject.GetComponent<crowdControl>().redCrowdSpeed = 0.6f;

	}

	/// <summary>
	/// Mirrors redGoal_InFunction for blue. It uses blueScorePref and the blueGoal sprite and a
	/// 0.85 s replay-button slide. Its tournament branch calls redWinsTournament_InFunction, and it
	/// can award gold at match end.
	/// </summary>
	public IEnumerator blueGoal_InFunction()
	{
		GameObject.Find("PluginDeposu").gameObject.GetComponent<crowdControl>().blueCrowdSpeed = 0.085f;
		goalWidgetEnable = true;

		if(replayMode&&PlayerPrefs.GetInt("isMultiplayer_")==0&&PlayerPrefs.GetInt("EVERYPLAYFULLCLOSE")!=1)
		{
			everyplayPanel.SetActive(true);
			TweenPosition tweenPos = TweenPosition.Begin(GameObject.Find("replayButton"), 0.6f, new Vector3(0f,-250f,0f));
			tweenPos.animationCurve=easeCurveIn;
		}

		if(!endlessMode&&blueTeamScore+1 != goalThreshold)
		{
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
		}
		else if(!endlessMode&&blueTeamScore+1 == goalThreshold)
		{
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().PlaymacSonu ();
			macBittimi=true;
		}
		else if(endlessMode&&blueTeamScore+1 != goalThreshold)
		{
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
			GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayBasket();
		}

		blueTeamScore +=1;
		totalGoalCount +=1;
		PlayerPrefs.SetInt ("blueScorePref",blueTeamScore);
		for (int i = 0; i < blueScoreStatusLabel.Length; i++) 
		{
			blueScoreStatusLabel[i].gameObject.GetComponent<UILabel>().text = blueTeamScore.ToString();
		}

		backButtonOutFunction ();
		canClickBack = false;
		if(PlayerPrefs.GetInt ("isMultiplayer_")==0){
			Time.timeScale = _timeScale*0.75f;
		}



		GoalPanelObj.SetActive (true);

		GameObject.Find ("goalSprite").gameObject.GetComponent<UISprite> ().spriteName = "blueGoal";
		TweenAlpha.Begin(GameObject.Find("GoalPanel").gameObject, 0.1f, 1f);
		TweenScale.Begin(GameObject.Find("goalSprite").gameObject, 0.2f, new Vector3(0.8481383f,1.914153f,0.7117156f));
		yield return new WaitForSeconds (3.2f);
		TweenScale.Begin(GameObject.Find("goalSprite").gameObject, 0.2f, new Vector3(0f,0f,0f));
		TweenAlpha.Begin(GameObject.Find("GoalPanel").gameObject, 0.1f, 0f);
		StartCoroutine ("panelDeaktif", GoalPanelObj);

		if(replayMode&&GameObject.Find("Everyplay")&&PlayerPrefs.GetInt("isMultiplayer_")==0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();
		}
		if (replayMode && everyPlayButtonOnRight && PlayerPrefs.GetInt ("isMultiplayer_") == 0 && PlayerPrefs.GetInt ("EVERYPLAYFULLCLOSE") != 1)
		{
			everyplayPanel.SetActive(true);
			TweenPosition tweenPos = TweenPosition.Begin(GameObject.Find("replayButton"), 0.85f, new Vector3(1200f,-250f,0f));
			tweenPos.animationCurve=easeCurveOut;
			everyPlayButtonOnRight=false;

		}
		else if( replayMode && !everyPlayButtonOnRight&&PlayerPrefs.GetInt("isMultiplayer_")==0&&PlayerPrefs.GetInt("EVERYPLAYFULLCLOSE")!=1)
		{
			everyplayPanel.SetActive(true);
			TweenPosition tweenPos = TweenPosition.Begin(GameObject.Find("replayButton"), 0.85f, new Vector3(-1200f,-250f,0f));
			tweenPos.animationCurve=easeCurveOut;
			everyPlayButtonOnRight=true;
		}

		yield return new WaitForSeconds (0.5f);

		backButtonInFunction ();
		Time.timeScale = _timeScale;

		if(!endlessMode)
		{
			if (blueTeamScore == goalThreshold) {
				StartCoroutine(gameAndAdsinComing());
				gameEndFlag = true;

				if (PlayerPrefs.GetInt ("isMultiplayer_") == 0) {

					if (PlayerPrefs.GetInt ("isThisTournamentMatch") == 0) {
						blueWins_InFunction ();
						GameObject.Find("SoccerBall").GetComponent<powerUps_>().stoppowerUpSpawn();
					} else {
						redWinsTournament_InFunction ();
						GameObject.Find("SoccerBall").GetComponent<powerUps_>().stoppowerUpSpawn();
					}
					// Gold is given only when _1player is true, _2players is false and the match
					// is not a tournament. gainGoldAnim is started by name with 50.
					if (_1player && !_2players && PlayerPrefs.GetInt ("isThisTournamentMatch") == 0) {
						StartCoroutine ("gainGoldAnim",50);
					}
				}		
				else if(PlayerPrefs.GetInt ("isMultiplayer_") == 1)
				{
					MultiEnds_InFunction (1);
				}
			} 
			else {
				// sira_Red is set to true before the red round starts.
				sira_Red = true;
				nextRoundforRed();
			}
		}
		else
		{
			if (blueTeamScore == goalThreshold) {
				StartCoroutine(gameAndAdsinComing());
				gameEndFlag = true;
				blueWins_InFunction();

			}
			else {
				if(blueTeamScore%7==0)
				{
					StartCoroutine(gameAndAdsinComingEndless());
				}
				nextRoundforRed();
			}
		}
		
		goalWidgetEnable = false;
		Debug.Log ("blue goal");
		GameObject.Find("PluginDeposu").gameObject.GetComponent<crowdControl>().blueCrowdSpeed = 0.6f;

	}


	/// <summary>
	/// The 0.05 s wait lets the caller's code in the same frame run before showIntAd is called on
	/// the adsManager of PluginDeposu.
	/// </summary>
	IEnumerator gameAndAdsinComing() {

		yield return new WaitForSeconds (0.05f);
		GameObject.Find("PluginDeposu").gameObject.GetComponent<adsManager>().showIntAd();

	}

	/// <summary>
	/// Same body as gameAndAdsinComing; the goal coroutines start it every seventh goal in endless
	/// mode.
	/// </summary>
	IEnumerator gameAndAdsinComingEndless() {

		yield return new WaitForSeconds (0.05f);
		GameObject.Find("PluginDeposu").gameObject.GetComponent<adsManager>().showIntAd();
	}

	/// <summary>
	/// Runs when red goes out. The out panel shows for 1.8 s, and after a further 1.1 s the next
	/// round goes to red. Neither the time scale, canClickBack nor goalWidgetEnable is touched.
	/// </summary>
	public IEnumerator redAut_InFunction()
	{
		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().PlayhakemDudukKisa ();
		// totalBoundCount goes up by one per out, next to totalGoalCount for goals.
		totalBoundCount +=1;
		backButtonOutFunction ();
		AutPanelObj.SetActive (true);

		GameObject.Find ("autSprite").gameObject.GetComponent<UISprite> ().spriteName = "redAut";
		TweenAlpha.Begin(GameObject.Find("AutPanel").gameObject, 0.1f, 1f);
		TweenScale.Begin(GameObject.Find("autSprite").gameObject, 0.2f, new Vector3(1f,1f,1f));
		yield return new WaitForSeconds (1.8f);
		TweenScale.Begin(GameObject.Find("autSprite").gameObject, 0.2f, new Vector3(0f,0f,0f));
		TweenAlpha.Begin(GameObject.Find("AutPanel").gameObject, 0.1f, 0f);
		// As with the goal panel, panelDeaktif runs on its own while the wait below goes on.
		StartCoroutine ("panelDeaktif", AutPanelObj);
		yield return new WaitForSeconds (1.1f);
		if(replayMode&&GameObject.Find("Everyplay")&&PlayerPrefs.GetInt("isMultiplayer_")==0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();
		}
		backButtonInFunction ();
		nextRoundforRed ();
	}

	/// <summary>
	/// Mirrors redAut_InFunction with the blueAut sprite, and the next round goes to blue.
	/// </summary>
	public IEnumerator blueAut_InFunction()
	{
		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().PlayhakemDudukKisa ();
		totalBoundCount +=1;
		backButtonOutFunction ();
		AutPanelObj.SetActive (true);

		GameObject.Find ("autSprite").gameObject.GetComponent<UISprite> ().spriteName = "blueAut";
		TweenAlpha.Begin(GameObject.Find("AutPanel").gameObject, 0.1f, 1f);
		TweenScale.Begin(GameObject.Find("autSprite").gameObject, 0.2f, new Vector3(1f,1f,1f));
		yield return new WaitForSeconds (1.8f);
		TweenScale.Begin(GameObject.Find("autSprite").gameObject, 0.2f, new Vector3(0f,0f,0f));
		TweenAlpha.Begin(GameObject.Find("AutPanel").gameObject, 0.1f, 0f);
		StartCoroutine ("panelDeaktif", AutPanelObj);
		yield return new WaitForSeconds (1.1f);
		if(replayMode&&GameObject.Find("Everyplay")&&PlayerPrefs.GetInt("isMultiplayer_")==0)
		{
			GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();
		}
		backButtonInFunction ();
		nextRoundforBlue ();
	}
		
	private void gainGold(int amounth)
	{
	}

	/// <summary>
	/// After 0.65 s the reward is added to currentGold_ at once, while the labels change only at
	/// the end, about 1.4 s of scaled time in. With 120 stored and 50 won, the pref reads 170 while
	/// the labels still show 120.
	/// </summary>
	IEnumerator gainGoldAnim(int amounth) 
	{
		
		yield return new WaitForSeconds (0.65f);
		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().bigwingold ();
		PlayerPrefs.SetInt ("currentGold_",(PlayerPrefs.GetInt ("currentGold_")+amounth));
		
		
		// All three sprites jump to (-370,-310) in 0.05 s, so they start from the same spot before
		// being shown.
		TweenPosition.Begin (endGameWinSprite1, 0.05f, new Vector3 (-370f, -310f, 0f));
		TweenPosition.Begin (endGameWinSprite2, 0.05f, new Vector3 (-370f, -310f, 0f));
		TweenPosition.Begin (endGameWinSprite3, 0.05f, new Vector3 (-370f, -310f, 0f));

		yield return new WaitForSeconds (0.05f);
		// The sprites grow to full size 0.1 s apart, giving a staggered reveal.
		TweenScale.Begin(endGameWinSprite1, 0.1f, Vector3.one);
		yield return new WaitForSeconds (0.1f);
		TweenScale.Begin(endGameWinSprite2, 0.1f, Vector3.one);
		yield return new WaitForSeconds (0.1f);
		TweenScale.Begin(endGameWinSprite3, 0.1f, Vector3.one);

		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().bigwingold ();

		// Each sprite flies to (5,-7) over 0.5 s while shrinking to zero over 0.65 s. The starts
		// are spaced 0.1 s and 0.15 s apart.
		TweenPosition.Begin (endGameWinSprite1, 0.5f, new Vector3 (5f, -7f, 0f));
		yield return new WaitForSeconds (0.1f);
		TweenPosition.Begin (endGameWinSprite2, 0.5f, new Vector3 (5f, -7f, 0f));
		yield return new WaitForSeconds (0.1f);
		TweenPosition.Begin (endGameWinSprite3, 0.5f, new Vector3 (5f, -7f, 0f));
		TweenScale.Begin(endGameWinSprite1, 0.65f, Vector3.zero);
		yield return new WaitForSeconds (0.15f);
		TweenScale.Begin(endGameWinSprite2, 0.65f, Vector3.zero);
		yield return new WaitForSeconds (0.15f);
		TweenScale.Begin(endGameWinSprite3, 0.65f, Vector3.zero);

			// The Customization component on this GameObject holds goldBarLabels; each one is set
			// to the total read back from PlayerPrefs.
			for (int i = 0; i < gameObject.GetComponent<Customization>().goldBarLabels.Length; i++) {
				gameObject.GetComponent<Customization>().goldBarLabels[i].GetComponent<UILabel>().text=PlayerPrefs.GetInt ("currentGold_").ToString ();
		}
	
		}
	/// <summary>
	/// Same timing and gold update as gainGoldAnim, but it moves the endGameMultiWinSprite objects.
	/// </summary>
	IEnumerator gainGoldAnimMultiEnds(int amounth) 
	{
		
		yield return new WaitForSeconds (0.65f);
		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().bigwingold ();
		PlayerPrefs.SetInt ("currentGold_",(PlayerPrefs.GetInt ("currentGold_")+amounth));
		
		
		TweenPosition.Begin (endGameMultiWinSprite1, 0.05f, new Vector3 (-370f, -310f, 0f));
		TweenPosition.Begin (endGameMultiWinSprite2, 0.05f, new Vector3 (-370f, -310f, 0f));
		TweenPosition.Begin (endGameMultiWinSprite3, 0.05f, new Vector3 (-370f, -310f, 0f));
		
		yield return new WaitForSeconds (0.05f);
		TweenScale.Begin(endGameMultiWinSprite1, 0.1f, Vector3.one);
		yield return new WaitForSeconds (0.1f);
		TweenScale.Begin(endGameMultiWinSprite2, 0.1f, Vector3.one);
		yield return new WaitForSeconds (0.1f);
		TweenScale.Begin(endGameMultiWinSprite3, 0.1f, Vector3.one);
		
		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().bigwingold ();
		
		TweenPosition.Begin (endGameMultiWinSprite1, 0.5f, new Vector3 (5f, -7f, 0f));
		yield return new WaitForSeconds (0.1f);
		TweenPosition.Begin (endGameMultiWinSprite2, 0.5f, new Vector3 (5f, -7f, 0f));
		yield return new WaitForSeconds (0.1f);
		TweenPosition.Begin (endGameMultiWinSprite3, 0.5f, new Vector3 (5f, -7f, 0f));
		TweenScale.Begin(endGameMultiWinSprite1, 0.65f, Vector3.zero);
		yield return new WaitForSeconds (0.15f);
		TweenScale.Begin(endGameMultiWinSprite2, 0.65f, Vector3.zero);
		yield return new WaitForSeconds (0.15f);
		TweenScale.Begin(endGameMultiWinSprite3, 0.65f, Vector3.zero);
		
		for (int i = 0; i < gameObject.GetComponent<Customization>().goldBarLabels.Length; i++) {
			gameObject.GetComponent<Customization>().goldBarLabels[i].GetComponent<UILabel>().text=PlayerPrefs.GetInt ("currentGold_").ToString ();
		}
		
	}

	/// <summary>
	/// No first delay here: the gold is added at once and a single sprite flies in from x=-440
	/// rather than -370.
	/// </summary>
	public IEnumerator gainGoldAnimTournament(int amounth) 
	{

		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().bigwingold ();
		PlayerPrefs.SetInt ("currentGold_",(PlayerPrefs.GetInt ("currentGold_")+amounth));
		
		
		TweenPosition.Begin (tournamentgoldSpriteWin, 0.05f, new Vector3 (-440f, -310f, 0f));

		
		yield return new WaitForSeconds (0.05f);
		TweenScale.Begin(tournamentgoldSpriteWin, 0.1f, Vector3.one);
		yield return new WaitForSeconds (0.1f);
		
		// The sprite starts moving 0.1 s after it reaches full size, and it starts shrinking 0.1 s
		// after that.
		TweenPosition.Begin (tournamentgoldSpriteWin, 0.5f, new Vector3 (5f, -7f, 0f));

		yield return new WaitForSeconds (0.1f);
		TweenScale.Begin(tournamentgoldSpriteWin, 0.65f, Vector3.zero);
	

		
		for (int i = 0; i < gameObject.GetComponent<Customization>().goldBarLabels.Length; i++) {
			gameObject.GetComponent<Customization>().goldBarLabels[i].GetComponent<UILabel>().text=PlayerPrefs.GetInt ("currentGold_").ToString ();
		}
		
	}


	/// <summary>
	/// Same three-sprite animation as gainGoldAnim with no first delay. After the labels refresh it
	/// waits 1.25 s and then closes the daily reward view.
	/// </summary>
	public IEnumerator gainGoldAnimDailyRew(int amounth) 
	{
		
		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().bigwingold ();
		PlayerPrefs.SetInt ("currentGold_",(PlayerPrefs.GetInt ("currentGold_")+amounth));
		
		
		TweenPosition.Begin (dailygoldSpriteWin, 0.05f, new Vector3 (-370f, -310f, 0f));
		TweenPosition.Begin (dailygoldSpriteWin2, 0.05f, new Vector3 (-370f, -310f, 0f));
		TweenPosition.Begin (dailygoldSpriteWin3, 0.05f, new Vector3 (-370f, -310f, 0f));
		
		yield return new WaitForSeconds (0.05f);
		TweenScale.Begin(dailygoldSpriteWin, 0.1f, Vector3.one);
		yield return new WaitForSeconds (0.1f);
		TweenScale.Begin(dailygoldSpriteWin2, 0.1f, Vector3.one);
		yield return new WaitForSeconds (0.1f);
		TweenScale.Begin(dailygoldSpriteWin3, 0.1f, Vector3.one);
		
		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().bigwingold ();
		
		TweenPosition.Begin (dailygoldSpriteWin, 0.5f, new Vector3 (5f, -7f, 0f));
		yield return new WaitForSeconds (0.1f);
		TweenPosition.Begin (dailygoldSpriteWin2, 0.5f, new Vector3 (5f, -7f, 0f));
		yield return new WaitForSeconds (0.1f);
		TweenPosition.Begin (dailygoldSpriteWin3, 0.5f, new Vector3 (5f, -7f, 0f));
		TweenScale.Begin(dailygoldSpriteWin, 0.65f, Vector3.zero);
		yield return new WaitForSeconds (0.15f);
		TweenScale.Begin(dailygoldSpriteWin2, 0.65f, Vector3.zero);
		yield return new WaitForSeconds (0.15f);
		TweenScale.Begin(dailygoldSpriteWin3, 0.65f, Vector3.zero);
		
		for (int i = 0; i < gameObject.GetComponent<Customization>().goldBarLabels.Length; i++) {
			gameObject.GetComponent<Customization>().goldBarLabels[i].GetComponent<UILabel>().text=PlayerPrefs.GetInt ("currentGold_").ToString ();
		}

		yield return new WaitForSeconds (1.25f);

		// The MainMenuButtonsPanel object must be active here, since GameObject.Find skips
		// inactive objects.
		GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeDailyFull();

	} 

	/// <summary>
	/// Same animation and gold update as the daily reward, using the rewAfterAfter sprites. It
	/// closes nothing afterwards.
	/// </summary>
	public IEnumerator gainGoldAnimAfterTournamentMatch(int amounth) 
	{
		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().bigwingold ();
		PlayerPrefs.SetInt ("currentGold_",(PlayerPrefs.GetInt ("currentGold_")+amounth));
		
		
		TweenPosition.Begin (rewAfterAfter1, 0.05f, new Vector3 (-370f, -310f, 0f));
		TweenPosition.Begin (rewAfterAfter2, 0.05f, new Vector3 (-370f, -310f, 0f));
		TweenPosition.Begin (rewAfterAfter3, 0.05f, new Vector3 (-370f, -310f, 0f));
		
		yield return new WaitForSeconds (0.05f);
		TweenScale.Begin(rewAfterAfter1, 0.1f, Vector3.one);
		yield return new WaitForSeconds (0.1f);
		TweenScale.Begin(rewAfterAfter2, 0.1f, Vector3.one);
		yield return new WaitForSeconds (0.1f);
		TweenScale.Begin(rewAfterAfter3, 0.1f, Vector3.one);
		
		GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().bigwingold ();
		
		TweenPosition.Begin (rewAfterAfter1, 0.5f, new Vector3 (5f, -7f, 0f));
		yield return new WaitForSeconds (0.1f);
		TweenPosition.Begin (rewAfterAfter2, 0.5f, new Vector3 (5f, -7f, 0f));
		yield return new WaitForSeconds (0.1f);
		TweenPosition.Begin (rewAfterAfter3, 0.5f, new Vector3 (5f, -7f, 0f));
		TweenScale.Begin(rewAfterAfter1, 0.65f, Vector3.zero);
		yield return new WaitForSeconds (0.15f);
		TweenScale.Begin(rewAfterAfter2, 0.65f, Vector3.zero);
		yield return new WaitForSeconds (0.15f);
		TweenScale.Begin(rewAfterAfter3, 0.65f, Vector3.zero);
		
		// The labels show the new total only once the last shrink has started.
		for (int i = 0; i < gameObject.GetComponent<Customization>().goldBarLabels.Length; i++) {
			gameObject.GetComponent<Customization>().goldBarLabels[i].GetComponent<UILabel>().text=PlayerPrefs.GetInt ("currentGold_").ToString ();
		}
	}

	

}
