/*
 * Drives the main menu of a racing game: switching panels, a car carousel and a map carousel with
 * purchases paid from a saved cash balance, a lap-count picker, sound muting, ads and outbound
 * links. Selection state lives in the fields i (car index 0 to 3) and j (map index 0 to 3). The
 * carousel buttons change these fields and save the car choice as "carsingame". Update reads them
 * every frame to decide which buy, enter and price widgets are visible. Cash is read once into
 * new_cash in Start, and each purchase subtracts from it, writes it back to "TotalCash" and stores
 * a per-item ownership flag. Starting a race goes through loadingpanel, which delays a scene load
 * chosen by j.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Mainmenu_Maneger : MonoBehaviour
{
    /// <summary>
    /// Panels and buttons that the button handlers show and hide; cars is hidden while the more or
    /// exit panel is open and shown again when either is cancelled.
    /// </summary>
    public GameObject mainmenu,istmain, carselection, cars, mapselection, loading, morepanel, exitpanel, playbuttonforexit, soundtoggleom, soundtoggleof,
        getincars, getinmaps;
    /// <summary>
    /// Both arrays are indexed by the matching selection index (i for cars, j for maps), and the
    /// carousel methods touch elements 0 to 3, so each array needs at least four entries.
    /// </summary>
    public GameObject[] carsandcars, mapandmaps;
    public GameObject	buycarbutton, buymapbutton, carlockedbutton, mapracebutton;
    public AudioSource soundstoggle;
    public Text carpriceshow, mapriceshow, enginepower, speed;

    /// <summary>
    /// Prices for items 1 to 3 of each carousel; item 0 has no price or buy check. lapscount starts
    /// at 4, which is the lowest value the lap buttons allow.
    /// </summary>
    public int carprice1 = 50000, carprice2 = 100000, carprice3 = 150000, mapprice1 = 10000, mapprice2 = 30000
        , mapprice3 = 50000, lapscount=4;
    /// <summary>
    /// Mirrors the mute state set by soundon: true after it pauses audio, false after it resumes.
    /// </summary>
    public bool volumon;
    /// <summary>
    /// i and j are the selected car and map indices, new_cash is the cached balance, and
    /// setingsounds is 1 while audio is paused and 0 otherwise.
    /// </summary>
    public int i, j, new_cash, setingsounds;
    public Text Rewads_money, lapsText;
    void Start()
    {
        AdsManager.SharedObject().ShowBanner();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        PlayerPrefs.GetInt("soundpauseoff", 3);
        morepanel.SetActive(false);
        exitpanel.SetActive(false);
        loading.SetActive(false);
        carpriceshow.enabled = false;
        mapriceshow.enabled = false;
        // Each menu load resets to the first car, so the stats text and the saved "carsingame"
        // value both match car 0.
        i = 0;
        if (i == 0)
        {
            enginepower.text = "7000 rpm";
            speed.text = "210 KMH";
        }
        PlayerPrefs.SetInt("carsingame", i);
        // When the "tolevels" flag is 1, the menu opens straight on map selection. Resetting the
        // flag to 0 makes the next load open normally.
        if (PlayerPrefs.GetInt("tolevels") == 1)
        {
            mapsselctbutton();
            PlayerPrefs.SetInt("tolevels", 0);
        }
        // Purchases compare against and subtract from this cached copy, so the balance is read
        // from storage only here.
        new_cash = PlayerPrefs.GetInt("TotalCash", 0);
        // Saves the default lap count even if the player never touches the lap buttons.
        PlayerPrefs.SetInt("laps", lapscount);

    }

    // Update is called once per frame
    void Update()
    {
        // The Escape key opens the exit panel only while playbuttonforexit is active in the
        // hierarchy.
        if (Input.GetKeyDown(KeyCode.Escape) && playbuttonforexit.activeInHierarchy)
        {

            exitpanel.SetActive(true);
            cars.SetActive(false);
        }
        // Reads the stored balance every frame, so the label shows the new amount right after any
        // purchase writes it.
        Rewads_money.text = "" + PlayerPrefs.GetInt("TotalCash", 0);
        lapsText.text = "" + lapscount;
        // These rules run every frame and override what the carousel methods set. getincars
        // appears only while a priced car (i above 0) still shows its buy button. carlockedbutton
        // is hidden in exactly that case, so it is shown for car 0 and for owned cars.
        if (i == 0)
        {
            buycarbutton.SetActive(false); getincars.SetActive(false);
        }
        else if (i > 0 && buycarbutton.activeInHierarchy)
        { getincars.SetActive(true); }
        else { getincars.SetActive(false); }
        // Same rules for maps: map 0 never shows its buy or getinmaps buttons, and mapracebutton
        // is hidden only while a priced map is unbought.
        if (j == 0)
        {
            buymapbutton.SetActive(false); getinmaps.SetActive(false);
        }
        else if (j > 0 && buymapbutton.activeInHierarchy)
        { getinmaps.SetActive(true); }
        else { getinmaps.SetActive(false); }
        if (buycarbutton.activeInHierarchy && i > 0)
        { carlockedbutton.SetActive(false); }
        else { carlockedbutton.SetActive(true); }
        if (buymapbutton.activeInHierarchy && j > 0)
        { mapracebutton.SetActive(false); }
        else { mapracebutton.SetActive(true); }

        // Each price label is visible exactly when its buy button is active.
        if (buycarbutton.activeInHierarchy)
        { carpriceshow.enabled = true; }
        else { carpriceshow.enabled = false; }
        if (buymapbutton.activeInHierarchy)
        { mapriceshow.enabled = true; }
        else { mapriceshow.enabled = false; }
        // The value saved here is the setingsounds from before this frame's pause check below
        // updates it.
        PlayerPrefs.SetInt("soundpauseoff", setingsounds);

        // Keeps the two sound toggle images and setingsounds in line with the global pause state,
        // whatever changed it.
        if (AudioListener.pause)
        {
            setingsounds = 1;
            soundtoggleof.SetActive(true);
            soundtoggleom.SetActive(false);
        }
        else if (!AudioListener.pause)
        {
            setingsounds = 0;
            soundtoggleom.SetActive(true);
            soundtoggleof.SetActive(false);
        }
    }
    public void mainmenubutton()
    {
        // An interstitial is requested on the way from the first screen into car selection;
        // backtomain reverses the panel swap.
        AdsManager.SharedObject().ShowAdmobInterstitial();
        carselection.SetActive(true);

        istmain.SetActive(false);
    }
    /// <summary>
    /// Also called from Start when "tolevels" is 1. backtocarsel undoes this swap.
    /// </summary>
    public void mapsselctbutton()
    {
        mainmenu.SetActive(false);
        mapselection.SetActive(true);
    }
    public void backtomain()
    {
        carselection.SetActive(false);
        istmain.SetActive(true);
    }
    public void backtocarsel()
    {
        mainmenu.SetActive(true);
        mapselection.SetActive(false);
    }
    public void soundon()
    {
        // Flips the global audio pause. volumon records which way the last flip went, so repeated
        // presses alternate between muted and unmuted.
        if (volumon)
        {
            AudioListener.pause = false;
            volumon = false;
        }
        else if (!volumon)
        {
            AudioListener.pause = true;
            volumon = true;
        }

    }
    public void nextcarbutton()
    {
        // Advances with wraparound: from 3 the index becomes 4 and is reset to 0, so presses cycle
        // 0, 1, 2, 3, 0.
        if (i >= 0 && i <= 3)
        {
            i = i + 1;
        }
        if (i > 3)
        {
            i = 0;
        }
        print(i);
        // Each branch shows one car model, hides the other three and sets that car's stats text.
        if (i == 0)
        {
            carsandcars[0].SetActive(true);
            carsandcars[1].SetActive(false);
            carsandcars[2].SetActive(false);
            carsandcars[3].SetActive(false);
            enginepower.text = "7000 rpm";
            speed.text = "210 KMH";
        }
        if (i == 1)
        {
            carsandcars[1].SetActive(true);
            carsandcars[0].SetActive(false);
            carsandcars[2].SetActive(false);
            carsandcars[3].SetActive(false);
            enginepower.text = "8000 rpm";
            speed.text = "230 KMH";
            // Each car has its own flag key, and the owned value equals the car index (1, 2 or 3),
            // matching what carunloked stores. Any other value, including the default read here,
            // shows the buy button and that car's price.
            if (PlayerPrefs.GetInt("buycar", 0) == 1)
            {
                buycarbutton.SetActive(false);
                carlockedbutton.SetActive(true);
            }
            else
            {
                buycarbutton.SetActive(true);
                carpriceshow.text = "$" + carprice1;
            }
        }
        if (i == 2)
        {
            carsandcars[2].SetActive(true);
            carsandcars[0].SetActive(false);
            carsandcars[1].SetActive(false);
            carsandcars[3].SetActive(false);
            enginepower.text = "9000 rpm";
            speed.text = "260 KMH";
            if (PlayerPrefs.GetInt("buycar2", 1) == 2)
            {
                buycarbutton.SetActive(false); 
                carlockedbutton.SetActive(true);
            }
            else
            {
                buycarbutton.SetActive(true);
                carpriceshow.text = "$" + carprice2;
            }
        }
        if (i == 3)
        {
            carsandcars[3].SetActive(true);
            carsandcars[0].SetActive(false);
            carsandcars[1].SetActive(false);
            carsandcars[2].SetActive(false);
            enginepower.text = "9000 rpm";
            speed.text = "320 KMH";
            if (PlayerPrefs.GetInt("buycar3", 2) == 3)
            {
                buycarbutton.SetActive(false);
                carlockedbutton.SetActive(true);
            }
            else
            {
                buycarbutton.SetActive(true);
                carpriceshow.text = "$" + carprice3;
            }
        }
        // Saving after every change keeps "carsingame" equal to the car on display.
        PlayerPrefs.SetInt("carsingame", i);
    }
    public void prevcarbutton()
    {

        // Steps back with wraparound: from 0 the index becomes -1 and is set to 3.
        if (i >= 0 && i <= 3)
        {
            i = i - 1;
        }
        if (i < 0)
        {
            i = 3;
        }
        print(i);
        if (i == 0)
        {
            carsandcars[0].SetActive(true);
            carsandcars[1].SetActive(false);
            carsandcars[2].SetActive(false);
            carsandcars[3].SetActive(false);
            enginepower.text = "7000 rpm";
            speed.text = "210 KMH";

        }
        if (i == 1)
        {
            carsandcars[1].SetActive(true);
            carsandcars[0].SetActive(false);
            carsandcars[2].SetActive(false);
            carsandcars[3].SetActive(false);
            enginepower.text = "8000 rpm";
            speed.text = "230 KMH";
            // Same ownership check as in nextcarbutton: the flag must equal the car index for the
            // car to count as owned.
            if (PlayerPrefs.GetInt("buycar", 0) == 1)
            {
                buycarbutton.SetActive(false);
                carlockedbutton.SetActive(true);
            }
            else { buycarbutton.SetActive(true);
                carpriceshow.text = "$" + carprice1;
            }
        }
        if (i == 2)
        {
            carsandcars[2].SetActive(true);
            carsandcars[0].SetActive(false);
            carsandcars[1].SetActive(false);
            carsandcars[3].SetActive(false);
            enginepower.text = "9000 rpm";
            speed.text = "260 KMH";
            if (PlayerPrefs.GetInt("buycar2", 1) == 2)
            {
                buycarbutton.SetActive(false);
                carlockedbutton.SetActive(true);
            }
            else { buycarbutton.SetActive(true);
                carpriceshow.text = "$" + carprice2;
            }
        }
        if (i == 3)
        {
            carsandcars[3].SetActive(true);
            carsandcars[0].SetActive(false);
            carsandcars[1].SetActive(false);
            carsandcars[2].SetActive(false);
            enginepower.text = "9000 rpm";
            speed.text = "320 KMH";
            if (PlayerPrefs.GetInt("buycar3", 2) == 3)
            {
                buycarbutton.SetActive(false);
                carlockedbutton.SetActive(true);
            }
            else { buycarbutton.SetActive(true);
                carpriceshow.text = "$" + carprice3;
            }
        }
        PlayerPrefs.SetInt("carsingame", i);
    }
    public void nextmapbutton()
    {
        // Same wraparound as the car carousel: from 3 the index goes to 4 and then back to 0.
        if (j >= 0 && j <= 3)
        {
            j = j + 1;
        }
        if (j > 3)
        {
            j = 0;
        }
        print(j);
        // Map 0 has no ownership check here; Update hides its buy button whenever j is 0.
        if (j == 0)
        {
            mapandmaps[0].SetActive(true);
            mapandmaps[1].SetActive(false);
            mapandmaps[2].SetActive(false);
            mapandmaps[3].SetActive(false);

        }
        if (j == 1)
        {
            mapandmaps[1].SetActive(true);
            mapandmaps[0].SetActive(false);
            mapandmaps[2].SetActive(false);
            mapandmaps[3].SetActive(false);
            // Map flags follow the car pattern: the owned value equals the map index, matching
            // what buymapplaybutton stores.
            if (PlayerPrefs.GetInt("buymap", 0) == 1)
            {
                buymapbutton.SetActive(false);
                mapracebutton.SetActive(true);
            }
            else
            {

                buymapbutton.SetActive(true);
                mapriceshow.text = "$" + mapprice1;
            }
        }
        if (j == 2)
        {
            mapandmaps[2].SetActive(true);
            mapandmaps[0].SetActive(false);
            mapandmaps[1].SetActive(false);
            mapandmaps[3].SetActive(false);
            if (PlayerPrefs.GetInt("buymap2", 0) == 2)
            {
                buymapbutton.SetActive(false);
                mapracebutton.SetActive(true);
            }
            else
            {

                buymapbutton.SetActive(true);
                mapriceshow.text = "$" + mapprice2;
            }
        }
        if (j == 3)
        {
            mapandmaps[3].SetActive(true);
            mapandmaps[0].SetActive(false);
            mapandmaps[1].SetActive(false);
            mapandmaps[2].SetActive(false);
            if (PlayerPrefs.GetInt("buymap3", 0) == 3)
            {
                buymapbutton.SetActive(false);
                mapracebutton.SetActive(true);
            }
            else
            {

                buymapbutton.SetActive(true);
                mapriceshow.text = "$" + mapprice3;
            }
        }
    }
    public void prevmapbutton()
    {
        // The index is always decremented, and -1 is wrapped to 3. For example, j = 0 gives -1 and
        // then 3.
        j = j - 1;
        if (j == -1)
        {
            j = 3;
        }
        if (j == 0)
        {
            mapandmaps[0].SetActive(true);
            mapandmaps[1].SetActive(false);
            mapandmaps[2].SetActive(false);
            mapandmaps[3].SetActive(false);

        }
        if (j == 1)
        {
            mapandmaps[1].SetActive(true);
            mapandmaps[0].SetActive(false);
            mapandmaps[2].SetActive(false);
            mapandmaps[3].SetActive(false);
            if (PlayerPrefs.GetInt("buymap", 0) == 1)
            {
                buymapbutton.SetActive(false);
                mapracebutton.SetActive(true);
            }
            else
            { buymapbutton.SetActive(true);
                mapriceshow.text = "$" + mapprice1;
            }
        }
        if (j == 2)
        {
            mapandmaps[2].SetActive(true);
            mapandmaps[0].SetActive(false);
            mapandmaps[1].SetActive(false);
            mapandmaps[3].SetActive(false);
            if (PlayerPrefs.GetInt("buymap2", 0) == 2)
            {
                buymapbutton.SetActive(false);
                mapracebutton.SetActive(true);
            }
            else
            { buymapbutton.SetActive(true);
                mapriceshow.text = "$" + mapprice2;
            }
        }
        if (j == 3)
        {
            mapandmaps[3].SetActive(true);
            mapandmaps[0].SetActive(false);
            mapandmaps[1].SetActive(false);
            mapandmaps[2].SetActive(false);
            if (PlayerPrefs.GetInt("buymap3", 0) == 3)
            {
                buymapbutton.SetActive(false);
                mapracebutton.SetActive(true);
            }
            else
            { buymapbutton.SetActive(true);
                mapriceshow.text = "$" + mapprice3;
            }
        }
    }
    public void buymapplaybutton()
    {
        // Buys the displayed map only if the cached balance covers its price. For example, with
        // 35000 and map 2 (30000), the flag becomes 2 and 5000 is saved. With too little cash, or
        // on map 0, nothing changes.
        if (j == 1 && new_cash >= mapprice1)
        {
            buymapbutton.SetActive(false);
            PlayerPrefs.SetInt("buymap", 1);
            mapracebutton.SetActive(true);
            new_cash = new_cash - mapprice1;
            PlayerPrefs.SetInt("TotalCash", new_cash);
        }
        else if (j == 2 && new_cash >= mapprice2)
        {
            buymapbutton.SetActive(false);
            PlayerPrefs.SetInt("buymap2", 2);
            mapracebutton.SetActive(true);
            new_cash = new_cash - mapprice2;
            PlayerPrefs.SetInt("TotalCash", new_cash);
        }
        else if (j == 3 && new_cash >= mapprice3)
        {
            buymapbutton.SetActive(false);
            PlayerPrefs.SetInt("buymap3", 3);
            mapracebutton.SetActive(true);
            new_cash = new_cash - mapprice3;
            PlayerPrefs.SetInt("TotalCash", new_cash);
        }

    }
    /// <summary>
    /// Loads build index j + 1, so map 0 loads scene 1 and map 3 loads scene 4; a j outside 0 to 3
    /// loads nothing.
    /// </summary>
    public void sceneplaybutton()
    {
        if (j == 0)
        { SceneManager.LoadScene(1); }
        else if (j == 1)
        {
            SceneManager.LoadScene(2);
        }
        else if (j == 2)
        {
            SceneManager.LoadScene(3);
        }
        else if (j == 3)
        {
            SceneManager.LoadScene(4);
        }
    }
    public void loadingpanel()
    {
        AdsManager.SharedObject().HideBanner();
        // Invoke delays run on scaled time, so the time scale is set back to 1 to make the
        // one-second delay elapse.
        Time.timeScale = 1;
        loading.SetActive(true);
        // The loading panel stays on screen for one second before sceneplaybutton loads the map.
        Invoke("sceneplaybutton", 1);
    }
    public void carunloked()
    {
        // Same purchase rule as for maps: the car at index i is bought only when new_cash covers
        // its price, and the stored flag equals the index. These are separate ifs, but i matches
        // at most one of them.
        if (i == 1 && new_cash >= carprice1)
        {
            buycarbutton.SetActive(false);
            PlayerPrefs.SetInt("buycar", 1);
            carlockedbutton.SetActive(true);
            new_cash = new_cash - carprice1;
            PlayerPrefs.SetInt("TotalCash", new_cash);
        }
        if (i == 2 && new_cash >= carprice2)
        {
            buycarbutton.SetActive(false);
            PlayerPrefs.SetInt("buycar2", 2);
            carlockedbutton.SetActive(true);
            new_cash = new_cash - carprice2;
            PlayerPrefs.SetInt("TotalCash", new_cash);
        }
        if (i == 3 && new_cash >= carprice3)
        {
            buycarbutton.SetActive(false);
            PlayerPrefs.SetInt("buycar3", 3);
            carlockedbutton.SetActive(true);
            new_cash = new_cash - carprice3;
            PlayerPrefs.SetInt("TotalCash", new_cash);
        }
    }
    /// <summary>
    /// Raises the lap count by one up to a maximum of 10; at 10 it stays the same. The value is
    /// saved to "laps" in every case.
    /// </summary>
    public void lapsbuttonnext() {

        if (lapscount >= 4 && lapscount < 10)
        {
            lapscount = lapscount + 1;
        }
        PlayerPrefs.SetInt("laps", lapscount);
    }
    /// <summary>
    /// Lowers the count by one while it is between 4 and 10, then clamps it to 4. From 4 it goes to
    /// 3 and back to 4, so 4 is the minimum.
    /// </summary>
    public void lapsbuttonback() {

        if (lapscount >= 4 && lapscount <= 10)
        {
            lapscount = lapscount - 1;
        }
        if (lapscount < 4)
        {
            lapscount = 4;
        }
     
        PlayerPrefs.SetInt("laps", lapscount);
    }
    /// <summary>
    /// Opens an external page in the system browser.
    /// </summary>
    public void sharebutton()
    {
        Application.OpenURL("https://www.facebook.com/example-studio-page/");
    }
    /// <summary>
    /// Hides the car display while the more panel is open; cancelmorebutton restores both.
    /// </summary>
    public void morebutton()
    {
        morepanel.SetActive(true);
        cars.SetActive(false);
    }
    public void morelinkbutton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_MORE_GAMES_APP_ID");
    }
    public void cancelmorebutton()
    {
        morepanel.SetActive(false);
        cars.SetActive(true);
    }
    public void cancelexitpanel()
    {
        exitpanel.SetActive(false);
        cars.SetActive(true);
    }
    /// <summary>
    /// Quits the app; this has no effect in the editor.
    /// </summary>
    public void exitbutton()
    {
        Application.Quit();
    }
    public void game1linkbutton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_GAME1_APP_ID");
    }
    public void game2linkbutton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_MORE_GAMES_APP_ID");
    }
    /// <summary>
    /// Passes a title string and a store link to SocialNetworks.ShareURL.
    /// </summary>
    public void sharebuttohn()
    {
        SocialNetworks.ShareURL("xtreme.car.racing.simulator", "https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }
}
