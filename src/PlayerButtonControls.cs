/*
 * Forwards UI button presses to the PlayerController2 components on BluePlayer1, BluePlayer2,
 * RedPlayer1 and RedPlayer2. Each player is looked up by name on every call. Handlers come in
 * hold/release pairs: hold calls KickHold, release calls KickRelease. One-button handlers drive
 * both players of a side, and two-button handlers drive one. Hold handlers consult state on
 * MainScript, which is cached in Start from MainObj: canGoal in the multiplayer group, and
 * isMultiplayer_ in PlayerPrefs plus canGoal and macBittimi in the single-player group. Release
 * handlers check nothing.
 */
using UnityEngine;

public class PlayerButtonControls : MonoBehaviour
{
    /// <summary>
    /// Set in Start. Handlers that read it throw if a button fires before Start has run.
    /// </summary>
    MainScript m;

    void Start()
    {
        // GameObject.Find returns null when no active object is named MainObj, and GetComponent on
        // that null then throws. So MainObj must exist and be active when this object starts.
        m = GameObject.Find("MainObj").GetComponent<MainScript>();
    }


    //MULTIPLAYER KICKHOLD,KICKRELEASE
    public void multiplayer_onebuttonBluemodeKickHold()
    {
        // Holds only while m.canGoal is true. Both blue players are held together because the
        // single button serves the whole side.
        if (m.canGoal == true)
        {
            // The lookup runs on every press. A renamed or inactive player makes Find return null,
            // and the following call throws.
            GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
            GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }
    }

    /// <summary>
    /// This release is not gated on canGoal, so a kick held before canGoal turned false is still
    /// released.
    /// </summary>
    public void multiplayer_onebuttonBluemodeKickRelease()
    {
        GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
        GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }


    /// <summary>
    /// The mode 1 button drives BluePlayer2 and the mode 2 button drives BluePlayer1. The matching
    /// release methods use the same pairing.
    /// </summary>
    public void multiplayerBlue_twobuttonsmode1KickHold()
    {
        if (m.canGoal == true)
        {

            GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }

    }

    public void multiplayerBlue_twobuttonsmode2KickHold()
    {
        if (m.canGoal == true)
        {
            GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
        }

    }

    /// <summary>
    /// Releases BluePlayer2, pairing with multiplayerBlue_twobuttonsmode1KickHold.
    /// </summary>
    public void multiplayerBlue_twobuttonsmode1KickRelease()
    {

        GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void multiplayerBlue_twobuttonsmode2KickRelease()
    {
        GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
    }


    public void multiplayer_onebuttonRedmodeKickHold()
    {
        // Red-side mirror of the blue one-button pair, with the same canGoal gate on hold only.
        if (m.canGoal == true)
        {

            GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
            GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }
    }

    public void multiplayer_onebuttonRedmodeKickRelease()
    {
        GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
        GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void multiplayerRed_twobuttonsmode1KickHold()
    {
        // Mode 1 holds RedPlayer2 and mode 2 holds RedPlayer1, as on the blue side.
        if (m.canGoal == true)
        {

            GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }

    }

    public void multiplayerRed_twobuttonsmode2KickHold()
    {
        if (m.canGoal == true)
        {
            GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
        }

    }

    /// <summary>
    /// Releases RedPlayer2 without checks, pairing with the red mode 1 hold.
    /// </summary>
    public void multiplayerRed_twobuttonsmode1KickRelease()
    {

        GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void multiplayerRed_twobuttonsmode2KickRelease()
    {
        GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
    }


    //SINGLEPLAYER KICKHOLD,KICKRELEASE
    public void oneplayer_onebuttonmodeKickHold()
    {
        // When isMultiplayer_ is 0 (or missing), the hold ignores canGoal and macBittimi. When it
        // is 1, both checks apply, so the press is ignored while canGoal is false or macBittimi is
        // true. Any other value holds nothing.
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
            GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }
        else
        {
            // With "isMultiplayer_" at 1 it holds the same blue players that its release lets go.
            if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && m.canGoal == true && m.macBittimi == false)
            {
                GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
                GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
            }
        }
    }

    /// <summary>
    /// Releases both blue players regardless of isMultiplayer_, canGoal or macBittimi.
    /// </summary>
    public void oneplayer_onebuttonmodeKickRelease()
    {
        GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
        GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void twoplayersRed_onebuttonmodeKickHold()
    {
        // Same gating as the single-player blue handler, applied to the two red players.
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
            GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }
        else
        {
            if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && m.canGoal == true && m.macBittimi == false)
            {
                GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
                GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
            }
        }
    }

    public void twoplayersRed_onebuttonmodeKickRelease()
    {
        GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
        GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void twoplayersBlue_onebuttonmodeKickHold()
    {
        // Same code as oneplayer_onebuttonmodeKickHold, reached under a separate name.
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
            GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }
        else
        {
            if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && m.canGoal == true && m.macBittimi == false)
            {
                GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
                GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
            }
        }
    }

    public void twoplayersBlue_onebuttonmodeKickRelease()
    {
        GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
        GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void oneplayerRed_twobuttonsmode1KickHold()
    {
        // Drives BluePlayer2, not a red player. The mode 2 method below drives BluePlayer1, and
        // both follow the isMultiplayer_ gating described above.
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }

        else
        {
            if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && m.canGoal == true && m.macBittimi == false)
            {
                GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
            }
        }
    }

    public void oneplayerRed_twobuttonsmode2KickHold()
    {
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
        }

        else
        {
            if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && m.canGoal == true && m.macBittimi == false)
            {
                GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
            }
        }
    }

    /// <summary>
    /// Releases BluePlayer2 without checks, pairing with the mode 1 hold above.
    /// </summary>
    public void oneplayerRed_twobuttonsmode1KickRelease()
    {
        GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void oneplayerRed_twobuttonsmode2KickRelease()
    {
        GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void twoplayersRed_twobuttonsmode1KickHold()
    {
        // Mode 1 holds RedPlayer2 and mode 2 holds RedPlayer1, under the same isMultiplayer_,
        // canGoal and macBittimi rules.
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }

        else
        {
            if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && m.canGoal == true && m.macBittimi == false)
            {
                GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
            }
        }
    }

    public void twoplayersRed_twobuttonsmode2KickHold()
    {
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
        }

        else
        {
            if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && m.canGoal == true && m.macBittimi == false)
            {
                GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
            }
        }
    }

    public void twoplayersBlue_twobuttonsmode1KickHold()
    {
        // Blue counterparts: mode 1 holds BluePlayer2 and mode 2 holds BluePlayer1. They match the
        // oneplayerRed two-button holds line for line.
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
        }

        else
        {
            if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && m.canGoal == true && m.macBittimi == false)
            {
                GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickHold();
            }
        }
    }

    public void twoplayersBlue_twobuttonsmode2KickHold()
    {
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0)
        {
            GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
        }

        else
        {
            if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && m.canGoal == true && m.macBittimi == false)
            {
                GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickHold();
            }
        }
    }

    public void twoplayersRed_twobuttonsmode1KickRelease()
    {
        // Releases are unconditional, so a button let go after macBittimi turns true or canGoal
        // closes still frees the player.
        GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void twoplayersRed_twobuttonsmode2KickRelease()
    {
        GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void twoplayersBlue_twobuttonsmode1KickRelease()
    {
        // Mode 1 releases BluePlayer2 and mode 2 releases BluePlayer1, matching the holds above.
        GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

    public void twoplayersBlue_twobuttonsmode2KickRelease()
    {
        GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().KickRelease();
    }

}
