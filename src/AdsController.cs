/*
 * Starts the Heyzap SDK, preloads video and rewarded ads, and shows ads on request, refetching
 * video and rewarded ads after an interstitial or when the requested ad isn't ready.
 */
using Heyzap;
using UnityEngine;

public class AdsController : MonoBehaviour
{
    public static AdsController Instance;
    public string PublisherId = "YOUR_HEYZAP_PUBLISHER_ID";

    private void Awake() {
        // A later instance leaves the first one as Instance but still restarts the SDK and fetches
        // below.
        if (Instance == null) {
            Instance = this;
        }

        HeyzapAds.Start(PublisherId, HeyzapAds.FLAG_NO_OPTIONS);
        HZVideoAd.Fetch();
        HZIncentivizedAd.Fetch();
    }

    public void ShowInterstitialAd() {
        HZInterstitialAd.Show();
        FetchAds();
    }

    public void ShowVideoAd() {
        if (HZVideoAd.IsAvailable()) {
            HZVideoAd.Show();
        } else {
            // Nothing is shown on this call; the fetch only readies a later request.
            FetchAds();
        }
    }

    public void ShowRewardedVideAd() {
        if (HZIncentivizedAd.IsAvailable()) {
            HZIncentivizedAd.Show();
        } else {
            FetchAds();
        }
    }

    void FetchAds() {
        HZVideoAd.Fetch();
        HZIncentivizedAd.Fetch();
    }
}
