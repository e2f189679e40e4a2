/*
 * Runs the third tournament's entry, resets the four players on the pitch, routes the Escape key
 * every frame, and drives the pause, resume, rematch and return-to-menu flows of a match. Update
 * checks a long if/else-if chain of panel flags, so in a given frame only the first branch whose
 * condition holds reacts to Escape. When no panel branch matches, Escape either starts the quit
 * countdown on the menu or toggles pause in a match. stopFunction freezes Time.timeScale, fades
 * out every control-button set and slides the resume, rematch and menu buttons in;
 * contiuneFunction restores _timeScale, slides them back out and fades in the set that matches the
 * mode flags and oneButtonMode. Progress, gold and mode choices are read and written through
 * PlayerPrefs keys that other code also uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class MainScript : MonoBehaviour
{
    /// <summary>
    /// Entry point for tournament 3. Without tournament 2 completed it shows the senior requirement
    /// panel. With no tournament running it charges an 800 gold fee. With one already running it
    /// resumes at the fixture or at the country choice, depending on CountrySelected.
    /// </summary>
    public void tournament_3()
    {

        // Any value other than 1 fails this gate and leads to seniorNeedOpen. That includes the 0
        // that GetInt returns for a missing key.
        if (PlayerPrefs.GetInt("tournament_2completed_1time") == 1)
        {

            // A value of 0 means a new entry that must be paid for. A value of 1 means a
            // tournament is already running, so nothing is charged. Any other value matches
            // neither branch, and the call then does nothing.
            if (PlayerPrefs.GetInt("is_in_tournament") == 0)
            {


                // With exactly 800 gold the entry goes through and leaves 0. With 799,
                // insuffGoldOpen shows instead, and neither gold nor tournament state is touched.
                if (PlayerPrefs.GetInt("currentGold_") >= 800)
                {

                    GameObject.FindWithTag("effectSource").gameObject.GetComponent<effectController>().coin_spending();
                    chooseCountryOpen();
                    GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
                    // The new balance is computed from the stored value, so 1250 becomes 450. The
                    // label loop below reads it back after this write, so every gold bar label
                    // shows the balance after the fee.
                    PlayerPrefs.SetInt("currentGold_", PlayerPrefs.GetInt("currentGold_") - 800);
                    for (int i = 0; i < gameObject.GetComponent<Customization>().goldBarLabels.Length; i++)
                    {
                        gameObject.GetComponent<Customization>().goldBarLabels[i].GetComponent<UILabel>().text = PlayerPrefs.GetInt("currentGold_").ToString();
                    }
                    // The tournament is marked as running, and its number is stored, before
                    // tournamentCheck runs. A later call to tournament_3 therefore takes the
                    // resume branch and does not charge again.
                    PlayerPrefs.SetInt("is_in_tournament", 1);
                    PlayerPrefs.SetInt("whichTournament", 3);


                    tournamentCheck();

                }

                else
                {

                    insuffGoldOpen();

                }
            }
            else if (PlayerPrefs.GetInt("is_in_tournament") == 1)
            {

                // When CountrySelected is 1 the country was already chosen, so the fixture opens
                // directly. Any other value reopens the country picker.
                if (PlayerPrefs.GetInt("CountrySelected") == 1)
                {
                    print("sonradan girdin fikstur acildi");
                    GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
                    FixturStarting();

                }
                else
                {

                    GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
                    chooseCountryOpen();

                }


            }




        }
        else
        {

            print("senior tamamla");
            seniorNeedOpen();


        }

    }
    /// <summary>
    /// Clears the lastHit string on u, then starts the coroutine that resets and places the four
    /// players.
    /// </summary>
    public void playersReset()
    {

        u.lastHit = string.Empty;
        StartCoroutine(playerresetupdatechanger());
    }
    /// <summary>
    /// All the work comes before the first yield, so it runs inside the StartCoroutine call itself.
    /// The end-of-frame wait only finishes the coroutine and delays nothing here.
    /// </summary>
    IEnumerator playerresetupdatechanger()
    {

        // Each player's physics values are reset before any position is set, so they are cleared
        // before the players move to their start spots.
        GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().resetPlayerPhysicsValues();
        GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().resetPlayerPhysicsValues();
        GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().resetPlayerPhysicsValues();
        GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().resetPlayerPhysicsValues();
        // The start spots mirror across z = 0. Blue sits at z -7.36 and -3, red at z 7.36 and 3,
        // and every player is at x 0 and height 0.36.
        GameObject.Find("BluePlayer1").gameObject.transform.position = new Vector3(0, 0.36f, -7.36f);
        GameObject.Find("BluePlayer2").gameObject.transform.position = new Vector3(0, 0.36f, -3f);
        GameObject.Find("RedPlayer1").gameObject.transform.position = new Vector3(0, 0.36f, 7.36f);
        GameObject.Find("RedPlayer2").gameObject.transform.position = new Vector3(0, 0.36f, 3f);
        yield return new WaitForEndOfFrame();

    }
    public void playersOut()
    {




    }
    /// <summary>
    /// Runs each frame. It handles Escape routing first, then sets the replay button's visibility
    /// and the goal threshold.
    /// </summary>
    void Update()
    {
        // The keypad plus reset of every saved value is the developer's, in the editor alone.
        if (Application.isEditor && Input.GetKeyDown(KeyCode.KeypadPlus))
        {

            PlayerPrefs.DeleteAll();



        }
        // When escapeButtonStatusEnabled is false, or netProblemDetectFlag is true, no key in this
        // chain is handled at all. That covers the customization Y key as well as Escape.
        if (escapeButtonStatusEnabled)
        {

            if (!netProblemDetectFlag)
            {
                // The order of this chain sets priority. If both inClickGoldOpenFlag and
                // insufficientGoldOpenFlag are true, an Escape press reaches only inGoldPanelClose
                // in that frame.
                if (firstRegistertoMultiplayer)
                {
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {
                        firstRegisterClose();
                        print("firstRegisterClose");
                    }

                }
                else if (inClickGoldOpenFlag)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        inGoldPanelClose();
                        print("inGoldPanelClose");
                    }

                }

                else if (insufficientGoldFormOpenFlag)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {
                        insuffGold_formClose();
                        print("insuffGold_formClose");
                    }
                }
                else if (insufficientGoldOpenFlag)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        insuffGoldClose();
                        print("insuffGoldClose");
                    }

                }
                else if (dailyRewardOpenFlag && dailyRewardcanClosable)
                {
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeDailyFull();
                        print("dailyRewardOpenFlag");
                    }
                }
                else if (youcantrestartFlag)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        youCantRestartClose();
                        print("youCantRestartClose");
                    }


                }

                else if (tournamentSureQuitFlag)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        tournamentSureQuitClose();
                        print("tournamentSureQuitClose");
                    }


                }

                else if (inNeedCompleteAmateur && !_1player)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        amateurNeedClose();
                        print("amateurNeedClose");
                    }

                }
                else if (inNeedCompleteSenior && !_1player)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        seniorNeedClose();
                        print("seniorNeedClose");
                    }

                }
                else if (inFixtureOpenFlag && !_1player)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {
                        FixturClose();
                        // Closing the fixture goes back to the tournament mode screen through
                        // MainMenuScript.
                        GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().playerTournamentMode();
                        print("FixturClose");
                    }


                }
                else if (inSelectCountryOpenFlag && !_1player)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {
                        chooseCountryClose();
                        print("chooseCountryClose");
                    }


                }
                else if (tournamentOpenFlag && !_1player)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().closeTournamentModeScreen();
                        print("tournamentOpenFlag");


                    }


                }
                else if (redCostimizeEnable)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        gameObject.GetComponent<Customization>().closeCustomize();

                    }
                    // Both keys are checked in the same frame here. Y accepts the customization
                    // through successcloseCustomize, and Escape cancels through closeCustomize.
                    if (Input.GetKeyDown(KeyCode.Y))
                    {

                        gameObject.GetComponent<Customization>().successcloseCustomize();
                    }
                }
                else if (matchSettingsEnable)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        gameObject.GetComponent<Customization>().MatchSettingsPanelPanelOut();
                        // This uses the same routing as backButtonforMatchStartPanel. A
                        // sira_customizePanel value of 0 or 1 goes back to the one-player start
                        // screen, and 2 or 3 to the two-player start screen. Any other value only
                        // closes the settings panel.
                        if (PlayerPrefs.GetInt("sira_customizePanel") == 0 || PlayerPrefs.GetInt("sira_customizePanel") == 1)
                        {

                            GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().onePlayerStart();

                        }
                        else if (PlayerPrefs.GetInt("sira_customizePanel") == 2 || PlayerPrefs.GetInt("sira_customizePanel") == 3)
                        {


                            GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().twoPlayerStart();

                        }
                    }
                }
                else if (settingsOpenFlag)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        settingsMenuOut();

                    }

                }
                else if (leaderBoardFullFlag)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        leaderBoardFullMenuOut();


                    }
                }
                else if (multiRematchRequestFlag)
                {
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        RematchRequestMenuOut();
                    }
                }

                else if (multiplayerOpenFlag)
                {
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        MuliplayerMenuOut();


                    }
                }
                else if (connectionErrorOpenFlag)
                {
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        connectionErrorFirstOut();


                    }

                }
                else if (firstconnectionErrorOpenFlag)
                {
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        firstconnectionErrorFirstOut();


                    }
                }
                else if (serverErrorOccurred)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        serverErrorOccurredFirstOut();


                    }




                }
                else if (joinRoomFlag)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        openRoomsButtonOut();


                    }



                }
                else if (areyousureexitPanel)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        areyousureexitButtonOut();


                    }



                }

                else if (inBigLeaderBoardFlag)
                {

                    if (Input.GetKeyDown(KeyCode.Escape))
                    {

                        openBigLeaderBoardButtonOut();


                    }



                }

                else if (!_1player && !_2players && !_penaltymode && !_cpuvscpumode)
                {

                    // An Escape with quitFlag false and escCanClickable false does nothing in this
                    // branch.
                    if (Input.GetKeyDown(KeyCode.Escape) && !quitFlag && escCanClickable)
                    {

                        quitPanelObj.SetActive(true);
                        GameObject.Find("quittimercounter").gameObject.GetComponent<UILabel>().text = "3";
                        StartCoroutine("quitFunction");

                    }
                    else if (Input.GetKeyDown(KeyCode.Escape) && quitFlag)
                    {

                        Application.Quit();
                        Debug.Log("App quit");
                    }

                }
                else if (_1player || _2players || _penaltymode || _cpuvscpumode)
                {


                    if (Input.GetKeyDown(KeyCode.Escape) && !stoppedFlag && !gameEndFlag && !goalWidgetEnable)
                    {

                        stopFunction();

                    }
                    else if (Input.GetKeyDown(KeyCode.Escape) && stoppedFlag && !gameEndFlag && !goalWidgetEnable)
                    {

                        contiuneFunction();

                    }

                }
            }





        }

        // The replay button changes only when neither attacking flag is set. While either side is
        // attacking, it keeps whatever state it had.
        if (replayMode && !redttacking && !blueAttacking)
        {

            everyplayOpenButtonMainMenu.SetActive(true);

        }
        else if (!replayMode && !redttacking && !blueAttacking)
        {


            everyplayOpenButtonMainMenu.SetActive(false);
        }

        // goalThreshold is rewritten every frame: 500 in endlessMode, 5 otherwise. A value
        // assigned to it elsewhere lasts only until the next Update.
        if (endlessMode)
        {
            goalThreshold = 500;
        }
        else
        {

            goalThreshold = 5;
        }
    }


    /// <summary>
    /// Closes the match settings panel and returns to the start screen chosen by
    /// sira_customizePanel: 0 or 1 is one-player, 2 or 3 is two-player. It then clears
    /// matchSettingsEnable, so Update's match-settings branch stops catching Escape.
    /// </summary>
    public void backButtonforMatchStartPanel()
    {


        gameObject.GetComponent<Customization>().MatchSettingsPanelPanelOut();
        if (PlayerPrefs.GetInt("sira_customizePanel") == 0 || PlayerPrefs.GetInt("sira_customizePanel") == 1)
        {

            GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().onePlayerStart();

        }
        else if (PlayerPrefs.GetInt("sira_customizePanel") == 2 || PlayerPrefs.GetInt("sira_customizePanel") == 3)
        {


            GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().twoPlayerStart();


        }

        matchSettingsEnable = false;
    }

    /// <summary>
    /// Multiplayer control sets live at controlButtons 5 to 8: red one-button, red two-button, blue
    /// one-button, blue two-button. Each In method activates its set and fades the named object to
    /// alpha 1 over 0.1 seconds.
    /// </summary>
    public void multiplayer_red_onebuttonIn()
    {

        controlButtons[5].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("multiplayer_RedoneButtonMode"), 0.1f, 1f);
    }

    public void multiplayer_red_twobuttonsIn()
    {


        controlButtons[6].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("multiplayer_RedtwoButtonsMode"), 0.1f, 1f);

    }

    public void multiplayer_blue_onebuttonIn()
    {


        controlButtons[7].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("multiplayer_BlueoneButtonMode"), 0.1f, 1f);

    }

    public void multiplayer_blue_twobuttonsIn()
    {

        controlButtons[8].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("multiplayer_BluetwoButtonsMode"), 0.1f, 1f);

    }

    /// <summary>
    /// Each multiplayer Out method also activates its set, then fades it to alpha 0 over 0.1
    /// seconds. The set is hidden by alpha while it stays active.
    /// </summary>
    public void multiplayer_red_onebuttonOut()
    {
        controlButtons[5].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("multiplayer_RedoneButtonMode"), 0.1f, 0f);

    }

    public void multiplayer_red_twobuttonsOut()
    {


        controlButtons[6].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("multiplayer_RedtwoButtonsMode"), 0.1f, 0f);

    }

    public void multiplayer_blue_onebuttonOut()
    {


        controlButtons[7].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("multiplayer_BlueoneButtonMode"), 0.1f, 0f);

    }

    public void multiplayer_blue_twobuttonsOut()
    {

        controlButtons[8].SetActive(true);

        TweenAlpha.Begin(GameObject.Find("multiplayer_BluetwoButtonsMode"), 0.1f, 0f);
    }



    /// <summary>
    /// Single-device sets use these indices: 0 one-player one-button, 1 two-players one-button, 2
    /// one-player two-button, 3 two-players two-button, 4 penalty, 9 cpu vs cpu. This fade-in runs
    /// only when isMultiplayer_ is 0; otherwise the call does nothing.
    /// </summary>
    public void oneplayer_onebuttonIn()
    {

        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {


            controlButtons[0].SetActive(true);
            TweenAlpha.Begin(GameObject.Find("onePlayer_oneButtonMode"), 0.1f, 1f);

        }
    }

    /// <summary>
    /// This fade-out has no isMultiplayer_ check, so stopFunction and the menu-return methods hide
    /// index 0 in every mode.
    /// </summary>
    public void oneplayer_onebuttonOut()
    {


        controlButtons[0].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("onePlayer_oneButtonMode"), 0.1f, 0f);

    }

    public void oneplayer_twobuttonsIn()
    {


        controlButtons[2].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("onePlayer_twoButtonsMode"), 0.1f, 1f);
    }

    public void oneplayer_twobuttonsOut()
    {


        controlButtons[2].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("onePlayer_twoButtonsMode"), 0.1f, 0f);

    }


    public void twoplayers_onebuttonIn()
    {



        controlButtons[1].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("twoPlayers_oneButtonMode"), 0.1f, 1f);
    }

    public void twoplayers_onebuttonOut()
    {


        controlButtons[1].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("twoPlayers_oneButtonMode"), 0.1f, 0f);
    }


    public void twoplayers_twobuttonsIn()
    {

        controlButtons[3].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("twoPlayers_TwoButtonsMode"), 0.1f, 1f);
    }

    public void twoplayers_twobuttonsOut()
    {

        controlButtons[3].SetActive(true);
        TweenAlpha.Begin(GameObject.Find("twoPlayers_TwoButtonsMode"), 0.1f, 0f);
    }


    /// <summary>
    /// Index 9 holds the cpu vs cpu set. The In method fades it to alpha 1 over 0.1 seconds.
    /// </summary>
    public void cpuvscpuIn()
    {


        controlButtons[9].SetActive(true);

        TweenAlpha.Begin(GameObject.Find("cpuvscpuModeButtons"), 0.1f, 1f);

    }


    public void cpuvscpuOut()
    {

        controlButtons[9].SetActive(true);

        TweenAlpha.Begin(GameObject.Find("cpuvscpuModeButtons"), 0.1f, 0f);

    }


    /// <summary>
    /// Penalty mode has one set, at index 4. contiuneFunction therefore fades it in whatever
    /// oneButtonMode holds.
    /// </summary>
    public void penaltyMode_oneButtonIn()
    {

        controlButtons[4].SetActive(true);

        TweenAlpha.Begin(GameObject.Find("penaltyMode_oneButtonMode"), 0.1f, 1f);

    }

    public void penaltyMode_oneButtonOut()
    {


        controlButtons[4].SetActive(true);

        TweenAlpha.Begin(GameObject.Find("penaltyMode_oneButtonMode"), 0.1f, 0f);


    }


    /// <summary>
    /// Fades every back button to alpha 0 over 0.2 seconds and disables its BoxCollider, so none
    /// can be clicked. Clearing canClickBack also makes stopFunction refuse a single-device pause
    /// until backButtonInFunction runs.
    /// </summary>
    public void backButtonOutFunction()
    {
        for (int i = 0; i < backButtons.Length; i++)
        {

            TweenAlpha.Begin(backButtons[i], 0.2f, 0);
            backButtons[i].GetComponent<BoxCollider>().enabled = false;
        }

        canClickBack = false;
    }

    /// <summary>
    /// Reverses backButtonOutFunction: back buttons fade to alpha 1 and get their colliders back.
    /// Setting canClickBack again is what lets stopFunction pause the next time.
    /// </summary>
    public void backButtonInFunction()
    {
        for (int i = 0; i < backButtons.Length; i++)
        {

            TweenAlpha.Begin(backButtons[i], 0.2f, 1);
            backButtons[i].GetComponent<BoxCollider>().enabled = true;
        }
        canClickBack = true;

    }



    public void updateMultiPanel()
    {



    }

    /// <summary>
    /// Pause handler. ingamePanel is activated before any check, so it ends up active even when the
    /// pause is refused.
    /// </summary>
    public void stopFunction()
    {

        ingamePanel.SetActive(true);
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            // While canClickBack is false, for example when already paused, this request does
            // nothing. That keeps a second pause from stacking tweens or re-freezing time.
            if (canClickBack)
            {


                GameObject.FindWithTag("effectSource").gameObject.GetComponent<effectController>().PlayClick();
                // timeScale 0 stops physics and any movement scaled by Time.deltaTime.
                // contiuneFunction later restores _timeScale rather than 1.
                Time.timeScale = 0;

                stoppedFlag = true;

                TweenAlpha.Begin(GameObject.Find("InGamePanel"), 0.4f, 1);
                backButtonOutFunction();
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
                // The pause buttons slide in to y 97, 0 and -100: resume, rematch, menu, top to
                // bottom. contiuneFunction and returnMenu_inGameWidgetsOutFunction send them back
                // to 537, 638 and 740.
                TweenPosition tRes = TweenPosition.Begin(GameObject.Find("resumeButton"), 0.4f, new Vector3(0, 97, 0));
                tRes.animationCurve = easeCurveIn;
                TweenPosition tRem = TweenPosition.Begin(GameObject.Find("rematchButton"), 0.4f, new Vector3(0, 0, 0));
                tRem.animationCurve = easeCurveIn;
                TweenPosition sToMenu = TweenPosition.Begin(GameObject.Find("menuButton"), 0.4f, new Vector3(0, -100, 0));
                sToMenu.animationCurve = easeCurveIn;
                TweenAlpha.Begin(GameObject.Find("playerinfo_Blue"), 0.2f, 0);
                TweenAlpha.Begin(GameObject.Find("playerinfo_Red"), 0.2f, 0);


            }
        }
        else if (PlayerPrefs.GetInt("isMultiplayer_") == 1)
        {

            if (canGoal)
            {
                areyousureexitButtonIn();
                GameObject.FindWithTag("effectSource").gameObject.GetComponent<effectController>().PlayClick();


            }

        }

    }




    /// <summary>
    /// Resume handler. rematchButtonFunction_InGame also calls it, to undo the pause before
    /// newRound starts the next round.
    /// </summary>
    public void contiuneFunction()
    {



        // The named-string form of StartCoroutine is used, so panelDeaktif receives ingamePanel as
        // its single argument.
        StartCoroutine("panelDeaktif", ingamePanel);
        Time.timeScale = _timeScale;
        stoppedFlag = false;

        TweenAlpha.Begin(GameObject.Find("InGamePanel"), 0.3f, 0);
        backButtonInFunction();


        TweenPosition tRes = TweenPosition.Begin(GameObject.Find("resumeButton"), 0.4f, new Vector3(0, 537, 0));
        tRes.animationCurve = easeCurveOut;
        TweenPosition tRem = TweenPosition.Begin(GameObject.Find("rematchButton"), 0.4f, new Vector3(0, 638, 0));
        tRem.animationCurve = easeCurveOut;
        TweenPosition sToMenu = TweenPosition.Begin(GameObject.Find("menuButton"), 0.4f, new Vector3(0, 740, 0));
        sToMenu.animationCurve = easeCurveOut;





        // Only the set matching the active mode fades back in. One-player and two-player choose
        // between one-button and two-button by oneButtonMode, and penalty and cpu vs cpu each have
        // a single set. None of the multiplayer sets 5 to 8 is faded in here.
        if (_1player && oneButtonMode)
        {


            oneplayer_onebuttonIn();

        }
        else if (_1player && !oneButtonMode)
        {


            oneplayer_twobuttonsIn();

        }

        if (_2players && oneButtonMode)
        {


            twoplayers_onebuttonIn();

        }
        else if (_2players && !oneButtonMode)
        {

            twoplayers_twobuttonsIn();
        }

        if (_penaltymode)
        {
            penaltyMode_oneButtonIn();
        }

        if (_cpuvscpumode)
        {
            cpuvscpuIn();

        }

        TweenAlpha.Begin(GameObject.Find("playerinfo_Blue"), 0.2f, 1);
        TweenAlpha.Begin(GameObject.Find("playerinfo_Red"), 0.2f, 1);


    }
    /// <summary>
    /// Restores _timeScale, fades InGamePanel out and slides the pause buttons off, as
    /// contiuneFunction does. Unlike contiuneFunction, it fades no control set back in.
    /// returnMenuinGame uses it on the way back to the menu.
    /// </summary>
    public void returnMenu_inGameWidgetsOutFunction()
    {

        ingamePanel.SetActive(true);
        Time.timeScale = _timeScale;


        TweenAlpha.Begin(GameObject.Find("InGamePanel"), 0.35f, 0f);
        backButtonInFunction();
        TweenPosition tRes = TweenPosition.Begin(GameObject.Find("resumeButton"), 0.4f, new Vector3(0, 537, 0));
        tRes.animationCurve = easeCurveOut;
        TweenPosition tRem = TweenPosition.Begin(GameObject.Find("rematchButton"), 0.4f, new Vector3(0, 638, 0));
        tRem.animationCurve = easeCurveOut;
        TweenPosition sToMenu = TweenPosition.Begin(GameObject.Find("menuButton"), 0.4f, new Vector3(0, 740, 0));
        sToMenu.animationCurve = easeCurveOut;
    }

    /// <summary>
    /// Return path after a tournament ends. It shows an interstitial ad, fades the menu in, hides
    /// every control set and calls resetAllVariablesForQuit. It does not check
    /// isThisTournamentMatch.
    /// </summary>
    public void returnMenuinGameAfterTournamentEnds()
    {

        GameObject.Find("PluginDeposu").gameObject.GetComponent<adsManager>().showIntAd();
        TweenAlpha.Begin(GameObject.Find("MainMenuButtonsPanel"), 0.55f, 1);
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
        // Stopping the recording requires all four conditions: replayMode, an active object named
        // Everyplay, a recording in progress, and isMultiplayer_ 0. When GameObject.Find returns
        // null, it tests false and the && skips IsRecording.
        if (replayMode && GameObject.Find("Everyplay") && Everyplay.IsRecording() && PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();

        }


    }

    public void returnMenuinGame()
    {

        // Outside a tournament match the player may leave. Inside one, the tournament quit
        // confirmation opens instead.
        if (PlayerPrefs.GetInt("isThisTournamentMatch") == 0)
        {
            // A rematch's deactivation of the menu may still be waiting.
            StopCoroutine("panelDeaktif2");
            // The panel is activated before the tween below, because GameObject.Find locates only
            // active objects.
            MainMenuButtonsPanel_.SetActive(true);
            StartCoroutine("panelDeaktif", ingamePanel);
            GameObject.Find("PluginDeposu").gameObject.GetComponent<adsManager>().showIntAd();
            TweenAlpha.Begin(GameObject.Find("MainMenuButtonsPanel"), 0.55f, 1);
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
            if (replayMode && GameObject.Find("Everyplay") && Everyplay.IsRecording() && PlayerPrefs.GetInt("isMultiplayer_") == 0)
            {
                GameObject.Find("Everyplay").gameObject.GetComponent<EveryplayRecButtons>().StopRecording();

            }
        }
        else
        {


            print("turnuvada cıkılamaz");
            tournamentSureQuitOpen();


        }

    }

    public void faceShare()
    {


    }

    /// <summary>
    /// Both one-button kicks are released before the tournament check, so they are released even
    /// when the rematch is refused.
    /// </summary>
    public void rematchButtonFunction_InGame()
    {
        GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
        GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickRelease();
        if (PlayerPrefs.GetInt("isThisTournamentMatch") == 0)
        {
            StartCoroutine("panelDeaktif", endgamePanel);
            StartCoroutine("panelDeaktif", ingamePanel);
            contiuneFunction();
            newRound();

            // The player labels are set by mode. With 0 or 1 (one-player), red shows CPU and blue
            // shows the stored nickname, or YOU when it is empty. With 2 or 3, both labels are
            // cleared.
            if (PlayerPrefs.GetInt("sira_customizePanel") == 0 || PlayerPrefs.GetInt("sira_customizePanel") == 1)
            {

                if (PlayerPrefs.GetString("myUserNickName") != string.Empty)
                {

                    GameObject.Find("playerinfo_Red").gameObject.GetComponent<UILabel>().text = "CPU";
                    GameObject.Find("playerinfo_Blue").gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetString("myUserNickName");
                    // MainMenuButtonsPanel_ is activated so the Find below can reach its
                    // MainMenuScript. Then the panel is handed to panelDeaktif2, the coroutine
                    // that returnMenuinGame stops.
                    MainMenuButtonsPanel_.SetActive(true);
                    GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().arrowActivatorTrig(1);
                    StartCoroutine("panelDeaktif2", MainMenuButtonsPanel_);

                }
                else
                {
                    GameObject.Find("playerinfo_Red").gameObject.GetComponent<UILabel>().text = "CPU";
                    GameObject.Find("playerinfo_Blue").gameObject.GetComponent<UILabel>().text = "YOU";
                    MainMenuButtonsPanel_.SetActive(true);
                    GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().arrowActivatorTrig(1);
                    StartCoroutine("panelDeaktif2", MainMenuButtonsPanel_);

                }
            }
            else if (PlayerPrefs.GetInt("sira_customizePanel") == 2 || PlayerPrefs.GetInt("sira_customizePanel") == 3)
            {
                GameObject.Find("playerinfo_Red").gameObject.GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("playerinfo_Blue").gameObject.GetComponent<UILabel>().text = string.Empty;
                MainMenuButtonsPanel_.SetActive(true);
                // The value passed to arrowActivatorTrig follows the mode: 1 for the one-player
                // branch, 2 for the two-player branch.
                GameObject.Find("MainMenuButtonsPanel").GetComponent<MainMenuScript>().arrowActivatorTrig(2);
                StartCoroutine("panelDeaktif2", MainMenuButtonsPanel_);

            }
        }
        else
        {


            print("turnuvada rematch calısmaz");
            youCantRestartOpen();
        }

    }

    /// <summary>
    /// Rematch from the end-of-game screen. It requests an interstitial ad, hides the winner
    /// display, restores the back buttons and starts a new round. Tournament matches get the
    /// cannot-restart panel instead.
    /// </summary>
    public void rematchButtonFunction_EndGame()
    {
        GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
        GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickRelease();
        if (PlayerPrefs.GetInt("isThisTournamentMatch") == 0)
        {

            StartCoroutine("panelDeaktif", endgamePanel);
            GameObject.Find("PluginDeposu").gameObject.GetComponent<adsManager>().requestIntAd();
            whoWins_OutFunctionforRematch();
            backButtonInFunction();
            newRound();

        }
        else
        {

            print("turnuvada rematch calısmaz");
            youCantRestartOpen();


        }
    }

    /// <summary>
    /// Reacts only when netStatus_ is not NetVerified, by showing the connection error. When the
    /// status is NetVerified, this method does nothing.
    /// </summary>
    public void findMatchRoom1()
    {

        if (PlayerPrefs.GetString("netStatus_") != "NetVerified")
        {

            connectionErrorFirstIn();
        }




    }
    /// <summary>
    /// Setting areyousureexitPanel lets Update's matching branch close this panel when Escape is
    /// pressed.
    /// </summary>
    public void areyousureexitButtonIn()
    {

        areyousureexitPanelObj.SetActive(true);
        areyousureexitPanel = true;
        TweenAlpha.Begin(GameObject.Find("areyousureexit"), 0.3f, 1);



    }
    /// <summary>
    /// The flag is cleared first, so Escape stops targeting this panel while it fades out. After
    /// that, the panel object is handed to panelDeaktif.
    /// </summary>
    public void areyousureexitButtonOut()
    {

        areyousureexitPanel = false;
        TweenAlpha.Begin(GameObject.Find("areyousureexit"), 0.3f, 0);
        StartCoroutine("panelDeaktif", areyousureexitPanelObj);



    }
    /// <summary>
    /// Needs netStatus_ to be NetVerified; otherwise it shows the connection error. The room panel
    /// is activated before the multiplayer menu is hidden and the fade starts. ApiClass_ is then
    /// asked for the hourly online count.
    /// </summary>
    public void openRoomsButtonIn()
    {

        if (PlayerPrefs.GetString("netStatus_") == "NetVerified")
        {
            joinRoomPanelObj.SetActive(true);
            MuliplayerMenuOut();
            joinRoomFlag = true;
            TweenAlpha.Begin(GameObject.Find("joinRoomPanel"), 0.3f, 1);

            GameObject.Find("Online Root").GetComponent<ApiClass_>().getHourlyOnlineCount();

        }
        else
        {
            connectionErrorFirstIn();
        }

    }
    /// <summary>
    /// Needs NetVerified. It opens the startingMultiplayerMatch panel and sets
    /// inBigLeaderBoardFlag, so the Escape chain routes to openBigLeaderBoardButtonOut.
    /// </summary>
    public void openBigLeaderBoardButtonIn()
    {

        if (PlayerPrefs.GetString("netStatus_") == "NetVerified")
        {
            startingMultiplayerMatchObj.SetActive(true);
            inBigLeaderBoardFlag = true;
            TweenAlpha.Begin(GameObject.Find("startingMultiplayerMatch"), 0.3f, 1);


        }
        else
        {
            connectionErrorFirstIn();
        }

    }
    public void openBigLeaderBoardButtonOut()
    {


        inBigLeaderBoardFlag = false;
        TweenAlpha.Begin(GameObject.Find("startingMultiplayerMatch"), 0.3f, 0);
        StartCoroutine("panelDeaktif", startingMultiplayerMatchObj);

    }

    /// <summary>
    /// Brings the multiplayer menu back and clears joinRoomFlag. The room panel is activated before
    /// its fade, because the Find for joinRoomPanel locates only active objects.
    /// </summary>
    public void openRoomsButtonOut()
    {
        MuliplayerMenuIn();
        joinRoomPanelObj.SetActive(true);
        joinRoomFlag = false;
        TweenAlpha.Begin(GameObject.Find("joinRoomPanel"), 0.3f, 0);
        StartCoroutine("panelDeaktif", joinRoomPanelObj);

    }


}
