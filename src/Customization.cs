/*
 * Records the dummies' starting positions and fills the gold labels at Start. The panel methods
 * then flip MainScript's flags and fade panels, leaving deactivation to MainScript's panelDeaktif
 * coroutine. A MainScript is required on the same object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The customize and match settings panels, with the four dummy players shown on them.
/// </summary>
public class Customization : MonoBehaviour
{
    public GameObject dummybluepivot, dummyblueguard, dummyredpivot, dummyredguard;
    public GameObject customizePanel, matchSettingsPanel;
    public GameObject[] goldBarLabels;
    public Vector3[] startDummyPositions;

    void Start()
    {
        // The four dummies, then MainScript.dummiesForMPEnd from index 4, where the gold panels
        // put them back.
        GameObject[] mpDummies = GetComponent<MainScript>().dummiesForMPEnd;
        // With the scene's two end-of-match dummies, the array has 6 entries, and those dummies
        // sit at indexes 4 and 5.
        startDummyPositions = new Vector3[4 + mpDummies.Length];
        startDummyPositions[0] = dummybluepivot.transform.position;
        startDummyPositions[1] = dummyblueguard.transform.position;
        startDummyPositions[2] = dummyredpivot.transform.position;
        startDummyPositions[3] = dummyredguard.transform.position;
        for (int i = 0; i < mpDummies.Length; i++)
        {
            startDummyPositions[4 + i] = mpDummies[i].transform.position;
        }
        for (int i = 0; i < goldBarLabels.Length; i++)
        {
            goldBarLabels[i].GetComponent<UILabel>().text = PlayerPrefs.GetInt("currentGold_").ToString();
        }
    }

    public void closeCustomize()
    {
        GetComponent<MainScript>().redCostimizeEnable = false;
        // The coroutine runs on MainScript, while the tween fades the panel to alpha 0 over 0.3
        // seconds.
        GetComponent<MainScript>().StartCoroutine("panelDeaktif", customizePanel);
        TweenAlpha.Begin(customizePanel, 0.3f, 0f);
    }

    public void successcloseCustomize()
    {
        // The customize panel closes first, and then the match settings panel is activated and
        // faded in.
        closeCustomize();
        GetComponent<MainScript>().matchSettingsEnable = true;
        matchSettingsPanel.SetActive(true);
        TweenAlpha.Begin(matchSettingsPanel, 0.3f, 1f);
    }

    public void MatchSettingsPanelPanelOut()
    {
        GetComponent<MainScript>().matchSettingsEnable = false;
        GetComponent<MainScript>().StartCoroutine("panelDeaktif", matchSettingsPanel);
        TweenAlpha.Begin(matchSettingsPanel, 0.3f, 0f);
    }
}
