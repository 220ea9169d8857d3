/*
 * Keeps one persistent instance across scene loads that creates a bottom banner and an
 * interstitial ad when it wakes. The banner is requested and shown at once. The interstitial is
 * only loaded, and it appears later when other code calls ShowInterstitialAdTrigger.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdsController_Script : MonoBehaviour
{
    public static AdsController_Script instance = null;

    InterstitialAd interstitial;
    public BannerView bannerView;

    private string bannerId = "YOUR_BANNER_AD_UNIT_ID";
    private string interstitialId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    void Awake()
    {

        // A second copy is destroyed, and the return stops it from creating a second banner and
        // interstitial.
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        CreateLoadAndShowBanner();
        CreateAndLoadInterstitial();
    }


    public void ShowInterstitialAdTrigger()
    {
        StartCoroutine(ShowInterstitialAd());
    }

    private IEnumerator ShowInterstitialAd()
    {
        // The interstitial appears 0.7 seconds after the trigger call, not at once.
        yield return new WaitForSeconds(.7f);
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            // If no ad is ready, a fresh request is made on the same interstitial object.
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
            // The load comes back later: wait for it, then show.
            while (!interstitial.IsLoaded())
            {
                yield return null;
            }
            interstitial.Show();
        }

    }


    void CreateLoadAndShowBanner()
    {
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Show();
    }

    void CreateAndLoadInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
}
