/*
 * Sets up ad services when the scene starts and offers public methods that UI buttons can call to
 * show or hide ads. Start first starts the HeyzapAds SDK. It then fills the shared AdsManager with
 * ad unit IDs and a top banner position before calling Initialize, so those settings are in place
 * when that call runs. The button methods either call the Heyzap types directly or forward to the
 * shared AdsManager.
 */
using UnityEngine;
using UnityEngine.UI;
using  Heyzap;

public class MediationADS : MonoBehaviour {

    /// <summary>
    /// Holds the shared AdsManager instance configured in Start.
    /// </summary>
    private  AdsManager manager;
	// Use this for initialization
	void Start () {
        
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        manager = AdsManager.SharedObject();
        manager.admobBannerID =  "YOUR_ADMOB_BANNER_ID";
        manager.showBannerAtTop = true;
        manager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
        manager.UnityAdsId = "YOUR_UNITY_ADS_ID";
        manager.HeyzapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";
        
        // Called only after every field above is set, because the manager reads that configuration
        // when it initializes.
        manager.Initialize();
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    #region External functions
    public void MediationAD()
    {
        // Opens the SDK's mediation test suite, which is used to check ad network setup.
        HeyzapAds.ShowMediationTestSuite();
    }


    public void InterstitialAD()
    {
        HZInterstitialAd.Show();
    }

    public void Mediationbanner()
    {
        
        // Shows the banner at the top of the screen, matching the top position given to AdsManager
        // in Start.
        HZBannerShowOptions options = new HZBannerShowOptions();
        options.Position = HZBannerShowOptions.POSITION_TOP;
        HZBannerAd.ShowWithOptions(options);
    }
    public void HideMediationbanner()
    {
        HZBannerAd.Hide();
    }

    public void AdmobInterstital()
    {
        AdsManager.SharedObject().ShowAdmobInterstitial();
    }

    public void HideAdmobInterstitial()
    {
        AdsManager.SharedObject().HideAdmobInterstitial();
    }

    public void Admobbanner()
    {
        AdsManager.SharedObject().ShowBanner();
    }
    public void HideAdmobbanner()
    {
        AdsManager.SharedObject().HideBanner();
    }

    public void ChartboostInterstital()
    {
        AdsManager.SharedObject().ShowChartboostInterstitial();
    }

    public void LeadboltInterstital()
    {
        AdsManager.SharedObject().ShowLeadboltInterstitial();
    }

    public void HeyzapInterstital()
    {
        AdsManager.SharedObject().ShowHeyzapInterstitial();
    }


    public void unityAd()
    {
        AdsManager.SharedObject().ShowUnityADS();

    }
    #endregion


}
