/*
 * Keeps the view and the game's settings in step with values stored in PlayerPrefs. CheckCam shows
 * whichever of three cameras the saved index names. ChangeCam steps to the next camera and saves
 * it. Both move soundSources_ onto the active camera. The restoreSettings coroutine first applies
 * the saved camera, then after a short wait reads the sound, replay, control and endless toggles
 * into their sprites and into replayMode, oneButtonMode and endlessMode, sets goalThreshold from
 * endlessMode and passes the settings panel to panelDeaktif.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public partial class MainScript : MonoBehaviour
{
    /// <summary>
    /// A missing key reads as 0, so a first run shows cam1_. A stored value outside 0 to 2 leaves
    /// the cameras and the sound position as they are.
    /// </summary>
    public void CheckCam()
    {
        if (PlayerPrefs.GetInt("currentCam_") == 0)
        {
            cam1_.SetActive(true);
            cam2_.SetActive(false);
            cam3_.SetActive(false);
            soundSources_.transform.position = cam1_.transform.position;

        }

        else if (PlayerPrefs.GetInt("currentCam_") == 1)
        {
            cam1_.SetActive(false);
            cam2_.SetActive(true);
            cam3_.SetActive(false);
            soundSources_.transform.position = cam2_.transform.position;
        }

        else if (PlayerPrefs.GetInt("currentCam_") == 2)
        {
            cam1_.SetActive(false);
            cam2_.SetActive(false);
            cam3_.SetActive(true);
            soundSources_.transform.position = cam3_.transform.position;
        }
    }

    /// <summary>
    /// Cycles 0 → 1 → 2 → 0; for example, a stored 2 turns cam1_ on and saves 0. The branches are
    /// else-if and each reads the key before writing it, so one call advances exactly one step.
    /// With a value outside 0 to 2 nothing changes.
    /// </summary>
    public void ChangeCam()
    {
        if (PlayerPrefs.GetInt("currentCam_") == 0)
        {
            cam1_.SetActive(false);
            cam2_.SetActive(true);
            cam3_.SetActive(false);
            soundSources_.transform.position = cam2_.transform.position;
            PlayerPrefs.SetInt("currentCam_", 1);

        }
        else if (PlayerPrefs.GetInt("currentCam_") == 1)
        {
            cam1_.SetActive(false);
            cam2_.SetActive(false);
            cam3_.SetActive(true);
            soundSources_.transform.position = cam3_.transform.position;
            PlayerPrefs.SetInt("currentCam_", 2);
        }

        else if (PlayerPrefs.GetInt("currentCam_") == 2)
        {
            cam1_.SetActive(true);
            cam2_.SetActive(false);
            cam3_.SetActive(false);
            soundSources_.transform.position = cam1_.transform.position;
            PlayerPrefs.SetInt("currentCam_", 0);
        }
    }



    IEnumerator restoreSettings()
    {
       
        // The camera is restored before the wait. WaitForSeconds counts scaled time, so while
        // Time.timeScale is 0 the rest of this coroutine, starting with tournamentCheck, does not
        // run.
        CheckCam();
        yield return new WaitForSeconds(0.1f);
        tournamentCheck();
        // On the very first run one-button controls (twoButtonsToggleStatus 1) and replays off are
        // the defaults. The flag is set afterwards so these defaults are written only once.
        if (PlayerPrefs.GetInt("firstStartStatus") == 0)
        {
            PlayerPrefs.SetInt("twoButtonsToggleStatus", 1);
            PlayerPrefs.SetInt("replaysToggleStatus", 0);
            PlayerPrefs.SetInt("firstStartStatus", 1);
        }

        // For the music, effects, replays and two-buttons toggles, an "off" state hides the sprite
        // with alpha 0 and grows its scale by one on each axis; for music, effects and two-buttons
        // 0 means on, for replays 1 means on.
        if (PlayerPrefs.GetInt("musicToggleStatus") == 0)
        {
            // Missing keys read as 0, so music and effects start on.
            GameObject.Find("musicSource").gameObject.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            GameObject.Find("musicSource").gameObject.GetComponent<AudioSource>().enabled = false;
            GameObject.Find("musicToggleSprite").gameObject.GetComponent<UISprite>().alpha = 0;
            // The increase is added to the current scale, so a sprite at scale 1 ends at 2.
            GameObject.Find("musicToggleSprite").gameObject.transform.localScale += new Vector3(1, 1, 1);

        }

        if (PlayerPrefs.GetInt("effectToggleStatus") == 0)
        {
            // FindWithTag returns a single object, so only one effectSource and one
            // effectSourceBall are switched.
            GameObject.FindWithTag("effectSource").gameObject.GetComponent<AudioSource>().enabled = true;
            GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            GameObject.FindWithTag("effectSource").gameObject.GetComponent<AudioSource>().enabled = false;
            GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<AudioSource>().enabled = false;
            GameObject.Find("effectsToggleSprite").gameObject.GetComponent<UISprite>().alpha = 0;
            GameObject.Find("effectsToggleSprite").gameObject.transform.localScale += new Vector3(1, 1, 1);
        }

        if (PlayerPrefs.GetInt("replaysToggleStatus") == 1)
        {

            replayMode = true;
        }
        else
        {
            GameObject.Find("replaysToggleSprite").gameObject.GetComponent<UISprite>().alpha = 0;
            GameObject.Find("replaysToggleSprite").gameObject.transform.localScale += new Vector3(1, 1, 1);
            replayMode = false;

        }

        if (PlayerPrefs.GetInt("twoButtonsToggleStatus") == 0)
        {

            oneButtonMode = false;
        }
        else
        {

            GameObject.Find("twoButtonsToggleSprite").gameObject.GetComponent<UISprite>().alpha = 0;
            GameObject.Find("twoButtonsToggleSprite").gameObject.transform.localScale += new Vector3(1, 1, 1);
            oneButtonMode = true;
        }

        if (PlayerPrefs.GetInt("endlessToggleStatus") == 0)
        {
            endlessMode = false;
            // The endless sprite is tweened over 0.1 seconds rather than set directly. Off tweens
            // it to scale 2 and alpha 0, and on tweens it back to scale 1 and alpha 1.
            TweenScale.Begin(GameObject.Find("endlessToggleSprite").gameObject, 0.1f, new Vector3(2, 2, 2));
            TweenAlpha.Begin(GameObject.Find("endlessToggleSprite").gameObject, 0.1f, 0);
        }
        else
        {
            TweenScale.Begin(GameObject.Find("endlessToggleSprite").gameObject, 0.1f, new Vector3(1, 1, 1));
            TweenAlpha.Begin(GameObject.Find("endlessToggleSprite").gameObject, 0.1f, 1);
            endlessMode = true;
        }


        // A stored 1 hides the button in the settings menu. Any other value leaves its active
        // state unchanged.
        if (PlayerPrefs.GetInt("EVERYPLAYFULLCLOSE") == 1)
        {
            everyplayOpenButtoninSetMenu.gameObject.SetActive(false);
        }
            // u caches the powerUps_ component on the SoccerBall object.
            u = GameObject.Find("SoccerBall").gameObject.GetComponent<powerUps_>();

            // Endless mode raises the goal threshold from 5 to 500.
            if (endlessMode)
            {

                goalThreshold = 500;
            }
            else
            {
        
                goalThreshold = 5;
            }

            // The coroutine is started by name, so it must be a method on this class named exactly
            // panelDeaktif. It receives settingsPanel and starts only after all the settings above
            // have been applied.
            StartCoroutine("panelDeaktif", settingsPanel);      
      
    }

    /// <summary>
    /// Closes canClaimGold for three seconds of scaled time and then reopens it. If runs overlap,
    /// each one sets it back to true on its own schedule.
    /// </summary>
    IEnumerator canClaimGoldStatusChanger()
    {
        canClaimGold = false;
        yield return new WaitForSeconds(3);
        canClaimGold = true;
    }








}
