/*
 * Drives the menu, ads and car scripts through Host as input lines would, one xUnit fact per
 * behaviour, checking printed output, script fields and saved prefs. Open sends console output to
 * this test's writer and builds a fresh Host from KEY=VALUE prefs; Run feeds lines and returns
 * only the output they add. Because Host resets the engine statics when built, a test may call
 * Open twice to restart with other prefs, as the buying tests do.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, pause, time scale), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the jobs through the start in example/, as its input lines would.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each fact, so each test starts with an empty writer; it keeps
    /// everything printed, start-up included, even across a second Open.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    Host host;
    Mainmenu_Maneger menu;

    void Open(params string[] prefs)
    {
        // Redirected before the Host is built so the Starts and the first frame are captured.
        Console.SetOut(output);
        host = new Host(prefs);
        menu = host.menu;
    }

    string Run(params string[] lines)
    {
        // With 1200 characters already written, Substring(1200) leaves just the output of these
        // lines.
        var from = output.GetStringBuilder().Length;
        foreach (var line in lines)
        {
            host.Run(line);
        }
        return output.ToString().Substring(from);
    }

    [Fact]
    public void OpeningTheMenuSetsItUp()
    {
        // Expects Start to replace the given carsingame 2 and laps 9 with 0 and 4, to read the
        // cash of 500, and to hide the more, exit and loading panels.
        Open("TotalCash=500", "carsingame=2", "laps=9");
        Assert.Contains("AdMob banner YOUR_ADMOB_BANNER_ID shown at the top", output.ToString());
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.False(menu.morepanel.activeSelf || menu.exitpanel.activeSelf || menu.loading.activeSelf);
        Assert.False(menu.carpriceshow.enabled || menu.mapriceshow.enabled);
        Assert.Equal("7000 rpm", menu.enginepower.text);
        Assert.Equal("210 KMH", menu.speed.text);
        Assert.Equal(0, PlayerPrefs.GetInt("carsingame"));
        Assert.Equal(4, PlayerPrefs.GetInt("laps"));
        Assert.Equal(500, menu.new_cash);
    }

    [Fact]
    public void ToLevelsOpensTrackSelectionOnce()
    {
        // The pref sends the menu straight to track selection and is reset to 0, so it acts once.
        Open("tolevels=1");
        Assert.True(menu.mapselection.activeInHierarchy);
        Assert.False(menu.mainmenu.activeInHierarchy);
        Assert.Equal(0, PlayerPrefs.GetInt("tolevels"));
    }

    [Fact]
    public void EachFrameShowsCashLapsAndSavesSound()
    {
        Open("TotalCash=700", "soundpauseoff=3");
        Assert.Equal("700", menu.Rewads_money.text);
        // Changed between frames to show the cash text follows the pref; lapsbuttonnext moves laps
        // from the start value 4 to 5, and soundpauseoff 3 is saved back as 0.
        PlayerPrefs.SetInt("TotalCash", 900);
        Run("lapsbuttonnext");
        Assert.Equal("900", menu.Rewads_money.text);
        Assert.Equal("5", menu.lapsText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("soundpauseoff"));
    }

    [Fact]
    public void EscapeOpensTheExitPanelOnlyOnTheFirstScreen()
    {
        Open();
        // Escape on the first screen opens the exit panel; after cancelling and moving to car
        // selection, the same key no longer opens it.
        Run("escape");
        Assert.True(menu.exitpanel.activeInHierarchy);
        Assert.False(menu.cars.activeInHierarchy);
        Run("cancelexitpanel", "mainmenubutton", "escape");
        Assert.False(menu.exitpanel.activeInHierarchy);
        Assert.True(menu.cars.activeInHierarchy);
    }

    [Fact]
    public void ButtonsMoveBetweenScreens()
    {
        Open();
        // Run returns only this line's output, so this button must have shown the interstitial.
        Assert.Contains("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", Run("mainmenubutton"));
        Assert.True(menu.carselection.activeInHierarchy);
        Assert.False(menu.istmain.activeInHierarchy);
        Run("backtomain");
        Assert.True(menu.playbuttonforexit.activeInHierarchy);
        Assert.False(menu.carselection.activeInHierarchy);
        Run("mapsselctbutton");
        Assert.True(menu.mapselection.activeInHierarchy);
        Assert.False(menu.mainmenu.activeInHierarchy);
        Run("backtocarsel");
        Assert.True(menu.mainmenu.activeInHierarchy);
        Assert.False(menu.mapselection.activeInHierarchy);
    }

    [Fact]
    public void SoundButtonFlipsPause()
    {
        Open();
        // "soundpauseoff" lags by a frame, so a second frame runs.
        Run("soundon", "wait 0");
        Assert.True(AudioListener.pause);
        Assert.True(menu.soundtoggleof.activeSelf);
        Assert.False(menu.soundtoggleom.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("soundpauseoff"));
        Run("soundon");
        Assert.False(AudioListener.pause);
        Assert.True(menu.soundtoggleom.activeSelf);
    }

    void AssertShown(GameObject[] all, int shown)
    {
        // Checks activeSelf, so exactly the element at index shown is on and every other is off.
        for (int n = 0; n < all.Length; n++)
        {
            Assert.Equal(n == shown, all[n].activeSelf);
        }
    }

    [Fact]
    public void CarBrowsingWrapsAndShowsPriceOrLocked()
    {
        // buycar3=3 marks car 3, so at index 3 carlockedbutton shows in place of the buy and
        // get-in buttons, which car 1 shows along with its price.
        Open("buycar3=3");
        Run("mainmenubutton", "nextcarbutton");
        AssertShown(menu.carsandcars, 1);
        Assert.True(menu.buycarbutton.activeInHierarchy && menu.getincars.activeInHierarchy);
        Assert.False(menu.carlockedbutton.activeSelf);
        Assert.Equal("$50000", menu.carpriceshow.text);
        Assert.True(menu.carpriceshow.enabled);
        Assert.Equal("8000 rpm", menu.enginepower.text);
        Assert.Equal(1, PlayerPrefs.GetInt("carsingame"));
        // From car 1, two presses go to 0 and then wrap to 3; one next from 3 wraps back to 0.
        Run("prevcarbutton", "prevcarbutton");
        AssertShown(menu.carsandcars, 3);
        Assert.False(menu.buycarbutton.activeSelf || menu.getincars.activeSelf);
        Assert.True(menu.carlockedbutton.activeInHierarchy);
        Assert.Equal(3, PlayerPrefs.GetInt("carsingame"));
        Assert.Equal("320 KMH", menu.speed.text);
        Run("nextcarbutton");
        AssertShown(menu.carsandcars, 0);
        Assert.Equal("210 KMH", menu.speed.text);
    }

    [Fact]
    public void TrackBrowsingWrapsAndShowsPriceOrRace()
    {
        Open("buymap3=3");
        Run("mapsselctbutton", "nextmapbutton");
        AssertShown(menu.mapandmaps, 1);
        Assert.True(menu.buymapbutton.activeInHierarchy && menu.getinmaps.activeInHierarchy);
        Assert.False(menu.mapracebutton.activeSelf);
        Assert.Equal("$10000", menu.mapriceshow.text);
        Assert.True(menu.mapriceshow.enabled);
        Run("prevmapbutton", "prevmapbutton");
        AssertShown(menu.mapandmaps, 3);
        Assert.False(menu.buymapbutton.activeSelf);
        Assert.True(menu.mapracebutton.activeInHierarchy);
        Run("nextmapbutton");
        AssertShown(menu.mapandmaps, 0);
    }

    [Fact]
    public void BuyingCarsNeedsTheCash()
    {
        Open("TotalCash=299999");
        // Cars 1 and 2 are bought and car 3 is not: 299999 ends as 149999, so the first two cost
        // 150000 together, and car 3, which the second Open shows costs exactly 150000, is one
        // short. That purchase needs no mainmenubutton first.
        Run("mainmenubutton", "nextcarbutton", "carunloked", "nextcarbutton", "carunloked");
        Assert.Equal(1, PlayerPrefs.GetInt("buycar"));
        Assert.Equal(2, PlayerPrefs.GetInt("buycar2"));
        Assert.True(menu.carlockedbutton.activeInHierarchy);
        Assert.False(menu.buycarbutton.activeSelf);
        Run("nextcarbutton", "carunloked");
        Assert.Equal(0, PlayerPrefs.GetInt("buycar3"));
        Assert.Equal(149999, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(menu.buycarbutton.activeInHierarchy);
        Open("TotalCash=150000");
        Run("prevcarbutton", "carunloked");
        Assert.Equal(3, PlayerPrefs.GetInt("buycar3"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void BuyingTracksNeedsTheCash()
    {
        Open("TotalCash=89999");
        // As with cars: 89999 ends as 49999, so tracks 1 and 2 cost 40000 together and track 3 is
        // one short; 50000 buys it exactly, leaving 0.
        Run("mapsselctbutton", "nextmapbutton", "buymapplaybutton", "nextmapbutton", "buymapplaybutton");
        Assert.Equal(1, PlayerPrefs.GetInt("buymap"));
        Assert.Equal(2, PlayerPrefs.GetInt("buymap2"));
        Assert.True(menu.mapracebutton.activeInHierarchy);
        Assert.False(menu.buymapbutton.activeSelf);
        Run("nextmapbutton", "buymapplaybutton");
        Assert.Equal(0, PlayerPrefs.GetInt("buymap3"));
        Assert.Equal(49999, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(menu.buymapbutton.activeInHierarchy);
        Open("TotalCash=50000");
        Run("mapsselctbutton", "prevmapbutton", "buymapplaybutton");
        Assert.Equal(3, PlayerPrefs.GetInt("buymap3"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void RaceLoadsAfterOneSecondEvenWhenPaused()
    {
        Open();
        Run("mapsselctbutton", "prevmapbutton");
        // At scale 0 the clock would not move; loadingpanel is expected to set it back to 1, so
        // two waits of 0.5 take Time.time from 0 to 1.0 and the load of build index 4 comes only
        // on the second.
        Time.timeScale = 0;
        Assert.Contains("AdMob banner YOUR_ADMOB_BANNER_ID hidden", Run("loadingpanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(menu.loading.activeInHierarchy);
        Assert.DoesNotContain("LoadScene", Run("wait 0.5"));
        Assert.Contains("SceneManager.LoadScene: build index 4", Run("wait 0.5"));
    }

    [Fact]
    public void LapsStayWithinFourToTen()
    {
        Open();
        // Laps start at 4 and back keeps them there; seven nexts would reach 11 but stop at 10,
        // which is saved, and one back saves 9.
        Run("lapsbuttonback");
        Assert.Equal(4, menu.lapscount);
        Run("lapsbuttonnext", "lapsbuttonnext", "lapsbuttonnext", "lapsbuttonnext", "lapsbuttonnext", "lapsbuttonnext", "lapsbuttonnext");
        Assert.Equal(10, menu.lapscount);
        Assert.Equal(10, PlayerPrefs.GetInt("laps"));
        Run("lapsbuttonback");
        Assert.Equal(9, PlayerPrefs.GetInt("laps"));
    }

    [Fact]
    public void MoreAndExitPanels()
    {
        Open();
        // The more panel hides cars while open and shows them again on cancel.
        Run("morebutton");
        Assert.True(menu.morepanel.activeInHierarchy);
        Assert.False(menu.cars.activeInHierarchy);
        Run("cancelmorebutton");
        Assert.False(menu.morepanel.activeInHierarchy);
        Assert.True(menu.cars.activeInHierarchy);
        Assert.Contains("Application.Quit", Run("exitbutton"));
    }

    [Fact]
    public void LinksAndSharing()
    {
        Open();
        // sharebuttohn is the method's own name; four of the five lines are checked by what they
        // print, game2linkbutton's is not.
        var said = Run("sharebutton", "morelinkbutton", "game1linkbutton", "game2linkbutton", "sharebuttohn");
        Assert.Contains("OpenURL: https://www.facebook.com/example-studio-page/", said);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=YOUR_MORE_GAMES_APP_ID", said);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=YOUR_GAME1_APP_ID", said);
        Assert.Contains("ShareURL: xtreme.car.racing.simulator https://play.google.com/store/apps/details?id=YOUR_APP_ID", said);
    }

    [Fact]
    public void CarCountsWaypointsAndLaps()
    {
        // Set true first because the static survives between tests, so Start must be the one that
        // makes it false.
        CarPosition.lapscount = true;
        Open();
        Assert.False(CarPosition.lapscount);
        // The waypoint hit sets waypoint 15 and the first LapCheck makes lap 1, giving distance
        // 1015; after four LapChecks it is 4015, 1000 more per lap, and lapscount turns true only
        // on the fourth.
        Run("hit waypoints 15", "hit LapCheck finish");
        Assert.Equal(15, host.car.myCurrentWayPoint);
        Assert.Equal("1", host.car.laps.text);
        Assert.Equal(1015, host.car.totalDistanceTravelled);
        Run("hit LapCheck finish", "hit LapCheck finish");
        Assert.False(CarPosition.lapscount);
        Run("hit LapCheck finish");
        Assert.True(CarPosition.lapscount);
        Assert.Equal(4015, host.car.totalDistanceTravelled);
    }

    [Fact]
    public void AdsAreSetUpAtStart()
    {
        Open();
        // Searches all output, since the ads are set up during Open, before any Run.
        Assert.Contains("Heyzap: started with publisher YOUR_HEYZAP_PUBLISHER_ID", output.ToString());
        Assert.Contains("AdsManager: initialized for AdMob YOUR_ADMOB_BANNER_ID and YOUR_ADMOB_INTERSTITIAL_ID, "
            + "Unity Ads YOUR_UNITY_ADS_ID, Heyzap YOUR_HEYZAP_PUBLISHER_ID", output.ToString());
    }

    [Fact]
    public void AdButtonsReachTheirNetworks()
    {
        Open();
        // Each row pairs a line to type with a fragment its own output must contain; each line is
        // run on its own so outputs do not mix.
        var calls = new[,]
        {
            { "MediationAD", "Heyzap: mediation test suite" }, { "InterstitialAD", "Heyzap: interstitial shown" },
            { "Mediationbanner", "Heyzap: banner shown at the top" }, { "HideMediationbanner", "Heyzap: banner hidden" },
            { "AdmobInterstital", "AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID shown" },
            { "HideAdmobInterstitial", "AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID hidden" },
            { "Admobbanner", "AdMob banner YOUR_ADMOB_BANNER_ID shown" }, { "HideAdmobbanner", "AdMob banner YOUR_ADMOB_BANNER_ID hidden" },
            { "ChartboostInterstital", "Chartboost interstitial shown" }, { "LeadboltInterstital", "Leadbolt interstitial shown" },
            { "HeyzapInterstital", "Heyzap interstitial YOUR_HEYZAP_PUBLISHER_ID shown" }, { "unityAd", "Unity Ads YOUR_UNITY_ADS_ID shown" },
        };
        for (int n = 0; n < calls.GetLength(0); n++)
        {
            Assert.Contains(calls[n, 1], Run(calls[n, 0]));
        }
    }
}
