/*
 * Manages one interstitial ad for a Unity scene object. Start sets the ad unit ID for the current
 * runtime platform, and a coroutine can later replace it with an ID read from a JSON web response.
 * requestIntAd builds and loads an interstitial with whatever ID is stored at that moment.
 * showIntAd does not use that loaded ad: it calls a static method on a native Android Java class.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using LitJson;

public class adsManager : MonoBehaviour
{
    InterstitialAd interstitial;

    string INTERSTITIAL_ID = string.Empty;

    void Start()
    {
        getadid();

        if (Application.platform == RuntimePlatform.Android)
        {
            INTERSTITIAL_ID = string.Empty;
        }
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            INTERSTITIAL_ID = string.Empty;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            INTERSTITIAL_ID = string.Empty;
        }
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            INTERSTITIAL_ID = string.Empty;
        }
    }

    void getadid()
    {
    }


    /// <summary>
    /// Waits for the request to finish, then parses the body. Status "0" resets the ID for the
    /// matching platform; any other status stores admob_id from the response.
    /// </summary>
    IEnumerator getadidnume2(WWW www)
    {

        yield return www;

        JsonData data = JsonMapper.ToObject(www.text);

        if (data.IsObject)
        {
            if (data["status"].ToString() == "0")
            {

                print("ads yok");
                if (Application.platform == RuntimePlatform.Android)
                {
                    INTERSTITIAL_ID = string.Empty;
                }
                if (Application.platform == RuntimePlatform.OSXEditor)
                {
                    INTERSTITIAL_ID = string.Empty;
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    INTERSTITIAL_ID = string.Empty;
                }

            }
            else
            {
                INTERSTITIAL_ID = data["admob_id"].ToString();
            }
        }
    }

    public void requestIntAd()
    {
        // Each call creates a new interstitial and replaces the previous reference.
        interstitial = new InterstitialAd(INTERSTITIAL_ID);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void showIntAd()
    {
        // Relies on Unity's Android Java bridge, so this call is meant for Android players.
        AndroidJavaClass jc = new AndroidJavaClass("com.establish.striving.Kkoma");
        jc.CallStatic("oPopupFull");
    }


}
