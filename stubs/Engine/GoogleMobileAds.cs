// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), an ad service: an interstitial is
// "loaded" by printing the request; no ad is fetched or shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Debug.Log("InterstitialAd: load requested for '" + adUnitId + "'"); }
    }
}
