/*
 * Decides when to show banner, interstitial and rewarded ads, trying AdMob or Unity Ads first and
 * falling back to StartApp. Static counters keep their values across scene loads. Each Awake shows
 * the banner and lowers the default-ad counter. In the Loja or Festival scenes it also lowers the
 * interstitial counter and shows an interstitial once that counter reaches zero. Static code and
 * ad callbacks only set the ShowBanner and addGold flags, and Update on the instance acts on them.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class AdvertisementManager : MonoBehaviour
{
    /// <summary>
    /// counterForAds starts at this value and is restored to it after each default ad.
    /// </summary>
    public const  int CounterReset = 5;
    public static float changeInterstitial;
    public string _normalInterstitial;
    public string _videoInterstitial;
    public static bool ShowBanner ;
    public AdmobVNTIS_Interstitial admob_InterstitialAcess;   
    public static int OuroConquistado ;
     [Header("Configuração Geral")]
    public Inventario inventoryAcess;
    public UiManager uiManagerAcess;
    public static bool addGold = false;

    [Header("Configuração do UnityADS")]
    public string UnityId = "YOUR_UNITY_ADS_GAME_ID";
    [Header("Botoes Unity Ads")]
    public Button TemPropaganda;
    /// <summary>
    /// Awake takes one from this per load and UnityAdsCount takes any amount, so both feed the same
    /// countdown.
    /// </summary>
    public static int counterForAds = CounterReset;
    /// <summary>
    /// Starts at 2, so the first Loja or Festival load only brings it to 1 and the second load
    /// shows an interstitial.
    /// </summary>
    public static int CounterForInterstitial = 2;
    void Awake()
    {
        showBanner(true);
        counterForAds--;
        // PlayerPrefs.GetInt yields 0 when the key was never saved.
        OuroConquistado = PlayerPrefs.GetInt("OuroConquistado");
        // Initialize the Ads service:
        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            // The second argument turns test mode off.
            Advertisement.Initialize(UnityId, false);
        }
        if(Application.loadedLevelName == "Loja" || Application.loadedLevelName == "Festival")
        {
            CounterForInterstitial--;
        }
        StartApp.StartAppWrapper.init();
        // Preloads a StartApp rewarded video for the fallback in ShowRewardedAd zone 1.
        StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
        if (CounterForInterstitial <= 0)
        {
            print("Here");
            // StartApp is used only when no AdMob interstitial has loaded.
            if (AdmobVNTIS_Interstitial._isAdLoaded())
            {
                AdmobVNTIS_Interstitial._showInterstitialImmediately();
            }
            else
            {
                StartApp.StartAppWrapper.init();
                StartApp.StartAppWrapper.loadAd();
                StartApp.StartAppWrapper.showAd();
                // This second loadAd requests the next ad after the current one has been shown.
                StartApp.StartAppWrapper.loadAd();
            }
            // Either path resets the counter, to 1, so the next Loja or Festival visit
            // shows again.
            CounterForInterstitial = 1;
        }
    }
    void Start()
    {
    }
    /// <summary>
    /// Uses the same AdMob-then-StartApp choice as Awake. It also sets Loja._openItem and sets the
    /// interstitial counter back to 1.
    /// </summary>
    public void showInterstitial()
    {
        if (AdmobVNTIS_Interstitial._isAdLoaded())
                {
                    AdmobVNTIS_Interstitial._showInterstitialImmediately();
                }
                else
                {
                    StartApp.StartAppWrapper.init();
                    StartApp.StartAppWrapper.loadAd();
                    StartApp.StartAppWrapper.showAd();
                    StartApp.StartAppWrapper.loadAd();
                }
              CounterForInterstitial = 1;
              Loja._openItem = true;
              print("ShowADS");
    }


    public void showBanner(bool hideOrShow)
    {
        print("aqui");
        if (hideOrShow == true)
        {
            AdmobVNTIS._showBanner();
        }
        else
        {
            AdmobVNTIS._hideBanner();
        }
    }

    void FixedUpdate()
    {
       // Checked every physics step, so the button is clickable only while Loja.HasConnection
       // reports a connection.
       TemPropaganda.interactable = Loja.HasConnection();
    }

    /// <summary>
    /// Index 0 plays the default zone and 1 plays the rewarded zone. ShowRewardedAd does nothing
    /// for any other index.
    /// </summary>
    public void ReturnADS(int index)
    {
        ShowRewardedAd(index);
        return;
    }
    public static void resetCounter()
    {
        counterForAds = CounterReset;
    }

    /// <summary>
    /// Example: with counterForAds at 3, UnityAdsCount(4) leaves -1, which shows a default ad and
    /// restores the counter to 5.
    /// </summary>
    public static void UnityAdsCount(int Quantity)
    {
        counterForAds -= Quantity;
        if (counterForAds <= 0)
        {
            ShowRewardedAd(0);
            resetCounter();
        }
    }
    public static void ShowRewardedAd(int Zone)
    {
        print("Here");
        if (Zone == 0)
        {
            string zoneId = "defaultZone";
           
            if (String.IsNullOrEmpty(zoneId)) zoneId = null;
            ShowOptions so = new ShowOptions();
            
            
        
            so.pause = true;
            // HandleDefaultResult only logs the outcome and grants nothing.
            so.resultCallback = HandleDefaultResult;
            if (Advertisement.isReady(zoneId))
            {
                Advertisement.Show(zoneId, so);
            }
            else if (!Advertisement.isReady(zoneId))
            {
                
                StartApp.StartAppWrapper.loadAd();
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
            }
        }
        else if (Zone == 1)
        {
           
            string zoneId = "rewardedVideoZone";
            print("aqui0");
                if (String.IsNullOrEmpty(zoneId)) zoneId = null;

                ShowOptions so = new ShowOptions();
                so.pause = true;
                so.resultCallback = HandleRewardedResult;
                if (Advertisement.isReady(zoneId))
                {
                    Advertisement.Show(zoneId, so);
                }
                else if (!Advertisement.isReady(zoneId))
                {
                    
                    // When no Unity Ads rewarded video is ready, addGold is set as soon as
                    // StartApp's ad is shown, without waiting for a completion result.
                    StartApp.StartAppWrapper.showAd();
                    addGold = true;
                    StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
                }
        }
    }


    public static void HandleDefaultResult(ShowResult result)
    {
        switch (result)
        {
              
            case ShowResult.Finished:
                break;

            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }


    }

    public static void HandleRewardedResult(ShowResult result)
    {
        switch (result)
        {

            case ShowResult.Finished:
                // Only a finished rewarded view sets these flags; skipped or failed views just
                // log.
                Loja._openItem = true;
                addGold = true;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                print("b");
                break;

            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                print("c");
                break;
        }


    }

    void Update()
    {
        // The flag is cleared after one showBanner call, so each request shows the banner once.
        if (ShowBanner)
        {
            showBanner(true);
            ShowBanner = false;
        }
        // Awake lowers counterForAds without checking it, so this catches the counter at exactly
        // 0.
        if(counterForAds == 0)
        {
            ReturnADS(0);
            resetCounter();
        }
        if(addGold)
        {
            print("Tentei");
            if (GameManager.HasConnection())
            {
                showInterstitial();
            }

            // Cleared whether or not GameManager reports a connection, so a request made offline
            // is dropped.
            addGold = false;
        }
    }
}
