using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// The main menu's buttons: the customize panel for one or two players, the tournament screen, the
/// daily reward and the control arrows shown when a match starts.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    public GameObject customizePanel, tournamentPanel;
    public GameObject dailyRewAmountLabel, dailyClaimButton, dailyTakenSprite;
    public GameObject[] arrowsOnePlayer, arrowsTwoPlayers;
    public int dailyRewardAmount = 100;

    public void onePlayerStart()
    {
        PlayerPrefs.SetInt("sira_customizePanel", 0);
        customizeOpen();
    }

    public void twoPlayerStart()
    {
        PlayerPrefs.SetInt("sira_customizePanel", 2);
        customizeOpen();
    }

    void customizeOpen()
    {
        GameObject.Find("MainObj").GetComponent<MainScript>().redCostimizeEnable = true;
        customizePanel.SetActive(true);
        TweenAlpha.Begin(customizePanel, 0.3f, 1f);
    }

    public void playerTournamentMode()
    {
        GameObject.Find("MainObj").GetComponent<MainScript>().tournamentOpenFlag = true;
        tournamentPanel.SetActive(true);
        TweenAlpha.Begin(tournamentPanel, 0.3f, 1f);
        GameObject.Find("MainObj").GetComponent<MainScript>().tournamentCheck();
    }

    public void closeTournamentModeScreen()
    {
        GameObject.Find("MainObj").GetComponent<MainScript>().tournamentOpenFlag = false;
        GameObject.Find("MainObj").GetComponent<MainScript>().StartCoroutine("panelDeaktif", tournamentPanel);
        TweenAlpha.Begin(tournamentPanel, 0.3f, 0f);
    }

    /// <summary>
    /// One claim a calendar day: the day of the last claim is kept in "dailyRewardDate".
    /// </summary>
    public void dailyAc()
    {
        bool due = PlayerPrefs.GetString("dailyRewardDate") != DateTime.Now.ToString("yyyy-MM-dd");
        dailyRewAmountLabel.GetComponent<UILabel>().text = dailyRewardAmount.ToString();
        dailyClaimButton.SetActive(due);
        dailyTakenSprite.SetActive(!due);
    }

    public void dailyClaim()
    {
        if (PlayerPrefs.GetString("dailyRewardDate") != DateTime.Now.ToString("yyyy-MM-dd"))
        {
            PlayerPrefs.SetString("dailyRewardDate", DateTime.Now.ToString("yyyy-MM-dd"));
            dailyClaimButton.SetActive(false);
            GameObject.Find("MainObj").GetComponent<MainScript>().StartCoroutine("gainGoldAnimDailyRew", dailyRewardAmount);
        }
    }

    public void closeDailyFull()
    {
        GameObject.Find("MainObj").GetComponent<MainScript>().dailyRewPanelClose();
    }

    public void arrowActivatorTrig(int players)
    {
        StartCoroutine("arrowActivator", players);
    }

    /// <summary>
    /// Real time, like MainScript.panelDeaktif2, which deactivates this menu only after it.
    /// </summary>
    IEnumerator arrowActivator(int players)
    {
        GameObject[] arrows = players == 1 ? arrowsOnePlayer : arrowsTwoPlayers;
        for (int i = 0; i < arrows.Length; i++)
        {
            arrows[i].SetActive(true);
        }
        yield return new WaitForSecondsRealtime(2f);
        for (int i = 0; i < arrows.Length; i++)
        {
            arrows[i].SetActive(false);
        }
    }
}
