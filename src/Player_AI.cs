using UnityEngine;
using System.Collections;

/// <summary>
/// The CPU's two players: red, or in an online match the opponent's side, for which it stands in.
/// Each kicks when the ball is in reach in front of it and lets go shortly after.
/// </summary>
public class Player_AI : MonoBehaviour
{
    public float reach = 1.5f;
    public float holdTime = 0.3f;
    bool player1On, player2On;
    float release1, release2;

    public void resetVariables()
    {
        StopCoroutine("startDelay");
        StopCoroutine("startDelay_");
        player1On = false;
        player2On = false;
        release1 = 0f;
        release2 = 0f;
        GameObject.Find(side() + "Player1").GetComponent<PlayerController2>().KickRelease();
        GameObject.Find(side() + "Player2").GetComponent<PlayerController2>().KickRelease();
    }

    IEnumerator startDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        player1On = true;
    }

    IEnumerator startDelay_(float delay)
    {
        yield return new WaitForSeconds(delay);
        player2On = true;
    }

    // In an online match currentSide 0 is the local player's red side, so the CPU plays blue.
    string side()
    {
        if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && PlayerPrefs.GetInt("currentSide") == 0)
        {
            return "Blue";
        }
        return "Red";
    }

    void Update()
    {
        MainScript m = GameObject.Find("MainObj").GetComponent<MainScript>();
        if (!m.cpuMode || m.gameEndFlag || m.stoppedFlag)
        {
            return;
        }
        if (player1On)
        {
            release1 = kickCheck(GameObject.Find(side() + "Player1"), release1);
        }
        if (player2On)
        {
            release2 = kickCheck(GameObject.Find(side() + "Player2"), release2);
        }
    }

    /// <summary>
    /// Returns when the kick under way is let go, or 0 when none is.
    /// </summary>
    float kickCheck(GameObject player, float releaseTime)
    {
        if (releaseTime > 0f)
        {
            if (Time.time < releaseTime)
            {
                return releaseTime;
            }
            player.GetComponent<PlayerController2>().KickRelease();
            return 0f;
        }
        float facing = side() == "Red" ? -1f : 1f;
        float ahead = (GameObject.Find("SoccerBall").transform.position.z - player.transform.position.z) * facing;
        if (ahead > 0f && ahead <= reach)
        {
            player.GetComponent<PlayerController2>().KickHold();
            return Time.time + holdTime;
        }
        return 0f;
    }
}
