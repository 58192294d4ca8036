using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Kept across scene loads: opens the main menu and the pre-close window, loads levels and shows
/// the ads.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public Prefabs prefabs;
    public int currentLevelIndex;
    public float soundVolume = 1f;
    public bool guiCheck = true;
    public bool bannerPending;
    public bool fuelGUI;
    public bool interStitialCheck;
    public string bannerAdUnitId;
    public string interstitialAdUnitId;

    private bool preClose;
    private IGoogleMobileAdsBannerClient banner;
    private IGoogleMobileAdsInterstitialClient interstitial;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Read back before the scene's other scripts start, so the garage shows the saved vehicle.
        PlayerInfo.kilometers = PlayerPrefs.GetFloat("kilometers", 0);
        PlayerInfo.unlockedVehicles = PlayerPrefs.GetInt("unlockedVehicles", 0);
        PlayerInfo.currentVehicle = PlayerPrefs.GetInt("currentVehicle", 0);
        soundVolume = PlayerPrefs.GetFloat("soundVolume", 1);
    }

    void Start()
    {
        banner = new StandInAdClient();
        interstitial = new StandInAdClient();
        RequestInterstitial();
        // The engine sends no OnLevelWasLoaded for the first scene.
        OnLevelWasLoaded(0);
    }

    void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == Constants.LEVEL_MAIN_MENU)
        {
            Instantiate(prefabs.windowMainMenu);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && guiCheck && !preClose)
        {
            Instantiate(prefabs.windowPreClose);
            Time.timeScale = 0;
            guiCheck = false;
            preClose = true;
        }
    }

    public void setPreClose(bool value)
    {
        preClose = value;
    }

    public void LoadLevel(int index)
    {
        currentLevelIndex = index;
        Application.LoadLevel(Constants.LEVEL_PREFIX + index);
    }

    public void BackToMenu()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Constants.LEVEL_MAIN_MENU);
    }

    public void showBanner()
    {
        if (bannerPending)
        {
            bannerPending = false;
            banner.DestroyBannerView();
            banner.CreateBannerView(bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
            banner.LoadAd(new AdRequest.Builder().Build());
        }
        banner.ShowBannerView();
    }

    public void hideBanner()
    {
        banner.HideBannerView();
    }

    public void showInterstitial()
    {
        if (interStitialCheck && interstitial.IsLoaded())
        {
            interStitialCheck = false;
            interstitial.ShowInterstitial();
            RequestInterstitial();
        }
    }

    private void RequestInterstitial()
    {
        interstitial.CreateInterstitialAd(interstitialAdUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }
}
