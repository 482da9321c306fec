/*
 * Drives rewarded video and interstitial ads through the AdMob wrappers and Unity Ads, and credits
 * a chip bonus once a rewarded video pays out. ShowAdd asks the server whether the viewing limit
 * allows another video and then plays it; the reward event only sets a flag, and LateUpdate turns
 * that flag, after a 0.2 s Invoke of Result, into a second flag that saves the bonus on the server
 * and shows a popup. Closing a video schedules the next load, so one is normally ready.
 */
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GTPVideoAds : MonoBehaviour
{

    /// <summary>
    /// Set in Start, so it stays null until this component has started.
    /// </summary>
    public static GTPVideoAds instance;

    private const string MY_BANNERS_AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
    private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private const string MY_REWARDED_VIDEO_AD_UNIT_ID = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";
    Button m_Button;
    private GoogleMobileAdBanner banner1;
    private GoogleMobileAdBanner banner2;
    ColorBlock newColorBlock = new ColorBlock();
    /// <summary>
    /// These flags hand results from ad callbacks to LateUpdate, which clears each one before
    /// acting so a single reward is credited once.
    /// </summary>
    bool isVideoClosed = false;
    bool isvideorewarded = false;
    bool IsInterstisialsAdReady;
    string gameId = "YOUR_UNITY_ADS_GAME_ID";

    void Start()
    {
        AndroidAdMob.Client.Init(MY_BANNERS_AD_UNIT_ID);
        AndroidAdMob.Client.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
        Singleton<AndroidAdMobController>.Instance.SetRewardedVideoAdUnitID(MY_REWARDED_VIDEO_AD_UNIT_ID);

        AndroidAdMob.Client.OnInterstitialLoaded += OnInterstisialsLoaded;
        AndroidAdMob.Client.OnInterstitialOpened += OnInterstisialsOpen;

        Singleton<AndroidAdMobController>.Instance.OnRewardedVideoLoaded += HandleOnRewardedVideoLoaded;
        Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed += HandleOnRewardedVideoAdClosed;
        Singleton<AndroidAdMobController>.Instance.OnRewarded += HandleOnRewardedGift;


        // A Button on the same GameObject, if present, calls ShowAd when clicked.
        m_Button = GetComponent<Button>();
        if (m_Button)
            m_Button.onClick.AddListener(ShowAd);
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, true);
        }
        instance = this;
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, true);
        }

        // Invoke calls methods by name, so renaming LoadRewardVideo, LoadRVideo,
        // LoadRewardVideoPlay or Result breaks these delayed calls without a compile error.
        Invoke("LoadRewardVideo", 3f);
    }

    private void LoadRewardVideo()
    {
        Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
    }

    private void HandleOnRewardedVideoAdClosed()
    {
        // Reloads three seconds after a close so the next rewarded video is ready for ShowAdd.
        Invoke("LoadRVideo", 3f);
    }

    private void HandleOnRewardedGift(string str, int a)
    {
        isvideorewarded = true;
    }

    void Result()
    {
        isVideoClosed = true;
    }

    void LoadRVideo()
    {
        Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
    }

    private void HandleOnRewardedVideoLoaded()
    {
    }

    private void StartInterstitialAd()
    {
        AndroidAdMob.Client.StartInterstitialAd();
    }

    private void LoadInterstitialAd()
    {
        AndroidAdMob.Client.LoadInterstitialAd();
    }

    private void ShowInterstitialAd()
    {
        AndroidAdMob.Client.ShowInterstitialAd();
    }

    private void LoadRewardedVideoAd()
    {
        Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
    }

    private void ShowRewardedVideoAd()
    {
        Invoke("LoadRewardVideoPlay", 0.1f);
    }
    private void LoadRewardVideoPlay()
    {
        Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
    }

    private void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
    }
    private void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false;
    }

    private void OnInAppRequest(string productId)
    {
        AN_PoupsProxy.showMessage("In App Request", "In App Request for product Id: " + productId + " received");
        AndroidAdMob.Client.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
    }

    void LateUpdate()
    {
        if (m_Button)
        {
        }

        if (isvideorewarded)
        {
            isvideorewarded = false;
            // The reward is not credited here; Result sets isVideoClosed after 0.2 s, and a later
            // LateUpdate does the crediting.
            Invoke("Result", 0.2f);
        }
        if (isVideoClosed)
        {
            isVideoClosed = false;
            // The bonus amount comes from the LoadResources defaults; the user sync, purchase
            // response, table record and popup run only when the server reports the save
            // succeeded.
            LoadResources lrc = ((LoadResources)Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)));

            TeenPattiServer.instance.SavePlayerChipsHammerShoes(Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid,
            lrc.defaultvalues.videobonus,0, 0, (x) => 
            { 
                    if (x)
                    {
                        TeenPattiServer.instance.SendUserDetailToServer();
                        TeenPattiPlayerInApp.Response("VideoAds");
                        TeenPattiServer.instance.CreateTableRecord("Video Ads " + TeenPattiUtils.AddCommasOrConvertToLAndCr(Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value));
                        Singleton<Displayer>.Instance.Display(typeof(VideoAdPopup));
                        VideoAdPopup vap = ((VideoAdPopup)Singleton<Displayer>.Instance.GetTargetViewer(typeof(VideoAdPopup)));

                        vap.PassMessageWithTitle("Awesome You've get free chips ", lrc.defaultvalues.videobonus.ToString());
                    }
            });
        }
    }

    public void ShowAdd()
    {

        ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };

       
        // The server decides whether another rewarded view is allowed; if not, a popup tells the
        // player to try again later.
        TeenPattiServer.instance.CheckRewardedVideoCounter((x)=> 
        {
            if (x)
            {
                ShowRewardedVideoAd();
            }
            else
            {
                Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
                PopupPanelPage popup = ((PopupPanelPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)));
                popup.PassMessage("Limit Over pls try after a day.");
            }
        });
    }
    public void ShowAd()
    {
        Debug.Log("Video Ashow Ad ");
        // The button only notifies the server; it does not show an ad itself.
        TeenPattiServer.instance.SendVideoAdCon();
    }
    [ContextMenu("VideoAdsCheckMenu")]
    void CheckVideoAdsCheck()
    {
        // Runs the VideoAds purchase path with no callback, for triggering from the editor.
        TeenPattiPlayerInApp.Purchase("VideoAdsstr", "VideoAds", null);
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

  
    public Color green = new Color(0.1f, 0.8f, 0.1f, 1);
    public string placementId = "rewardedVideo";



    private void Test()
    {
    }


}
