/*
 * Wraps the Appodeal SDK for banners, interstitials and rewarded video, and listens for its banner
 * and non-skippable video callbacks. Start publishes the instance and initializes the SDK. Update
 * then retries the banner every two seconds until either a banner is shown or HideBanner marks a
 * level as running.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class AdManager : MonoBehaviour, IBannerAdListener, INonSkippableVideoAdListener
{
    /// <summary>
    /// Ad type flags. They are OR-ed together for initialize and passed singly to isLoaded, show,
    /// hide and setAutoCache.
    /// </summary>
    const int AdInterstitial = 1;
    const int AdBanner = 4;
    const int AdBannerShowPosition = 8;
    const int AdRewardedVideo = 128;

    string appID = string.Empty;
    int timesTriedToShowInterstitial = 0;
    public bool isBannerShow = false;
    public static AdManager Instance;

    private void Start()
    {
        Instance = this;

        appID = "YOUR_APPODEAL_APP_KEY";

        //Testing.
        Appodeal.disableLocationPermissionCheck();
        Appodeal.setLogging(true);

        Appodeal.initialize(appID, AdInterstitial | AdRewardedVideo |
                AdBanner);
        Appodeal.setAutoCache(AdRewardedVideo, true);
        Appodeal.setAutoCache(AdInterstitial, true);
        Appodeal.setBannerCallbacks(this);
        Appodeal.setNonSkippableVideoCallbacks(this);
        Appodeal.setSmartBanners(true);

        
    }

    float timeCheck;
    bool levelGame=false;

    private void Update()
    {
        // Once onBannerShown sets isBannerShow, polling stops for good, since nothing in this
        // class sets it back to false.
        if (isBannerShow == false)
        {
            if (levelGame == false)
            {
                timeCheck += Time.deltaTime;

                if (timeCheck > 2.0f)
                {
                    timeCheck = 0.0f;
                    ShowBanner();
                }
            }
        }
        
    }

    public void OnMenuLoad()
    {
        levelGame = false;
    }

    public void ShowBanner()
    {
       bool isLoaded = Appodeal.isLoaded(AdBanner);
        if (isLoaded)
            Appodeal.show(AdBannerShowPosition);
    }

    public void HideBanner()
    {
        levelGame = true;
        Appodeal.hide(AdBanner);
    }

    public void ShowRewardedVideo()
    {
        if (Appodeal.isLoaded(AdRewardedVideo))
        {
            Appodeal.show(AdRewardedVideo);
        }
    }

    public void ShowInterstitial()
    {

        // The counter resets only when an ad is shown. Calls 1 and 2 do nothing, and call 3 shows
        // the ad if one is loaded. If none is loaded, call 4 tries again.
        timesTriedToShowInterstitial++;
        if (Appodeal.isLoaded(AdInterstitial) && timesTriedToShowInterstitial>=3)
        {
            
            Appodeal.show(AdInterstitial);
            timesTriedToShowInterstitial = 0;
        }
    }


    public void onNonSkippableVideoFinished()
    {
        // Pays the stored reward, which starts at 100, then doubles it for the next view: 100 is
        // paid and 200 is stored.
        int countMoney = PlayerPrefs.GetInt("MoneyAds", 100);
        PlayerData.Instance.UpdateMoney(countMoney);        

        // Doubling is skipped once the value is above half of int.MaxValue, so the value stays
        // there instead of overflowing.
        countMoney = countMoney > int.MaxValue / 2 ? countMoney : countMoney * 2;
        PlayerPrefs.SetInt("MoneyAds", countMoney);
    }

    

    public void onBannerLoaded() { }
    public void onBannerFailedToLoad() { }
    public void onBannerShown() { isBannerShow = true; }
    public void onBannerClicked() { }

    public void onNonSkippableVideoLoaded() { }
    public void onNonSkippableVideoFailedToLoad() { }
    public void onNonSkippableVideoShown()
    { 
    }
    public void onNonSkippableVideoClosed() { }
}
