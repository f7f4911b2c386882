/*
 * Runs one level for the player: counts checkpoint triggers against a per-level target, counts
 * down a timer, and shows the complete, fail and pause panels. Start reads level_number from
 * PlayerPrefs to pick the target and starts a countdown that Invoke re-arms every second. Update
 * compares the static counter with the target each frame and checks the timer. Completion and
 * failure each fire once, guarded by flag, gamecomplete and canTimeOut. Time.timeScale and
 * AudioListener.volume pause and mute the game, and unless ADSUNLOCK is set, screen changes also
 * show banners or interstitials.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.Advertisements;
using UnityEngine.UI;
using admob;
using Heyzap;
using StartApp;

public class checkpoints : MonoBehaviour {



    public GameObject levelCom;
    public GameObject levelFail;
    public GameObject ParticalS1;
    public GameObject ParticalS2;
    public GameObject ParticalS3;
    public GameObject ParticalS4;
    public GameObject sliderScr;
    public GameObject chkpointtext;
    public bool chk;
    private int particalno;
    public int obtain;
    public int total;
    public GameObject okbutton;
    public Text obtainScore;
    public Text totalScore;
    /// <summary>
    /// Static, so its value is shared by every instance and visible to other scripts; a building
    /// collision sets it to 1.
    /// </summary>
    public static int a;
    /// <summary>
    /// Number of checkpoints collected in this run. Because it is static it would carry over
    /// between scene loads, so Awake resets it to 0.
    /// </summary>
    static int counter = 0;
    public GameObject levelP;
    public Text timerText;
    private float lefttime;
    /// <summary>
    /// One-shot latch: Update clears it when completion fires, so the completion sequence is
    /// scheduled only once.
    /// </summary>
    public bool flag;
    /// <summary>
    /// Countdown seconds shown in timerText. It starts at 104 and drops by one on each apk call; a
    /// value below 0 fails the level.
    /// </summary>
    private float t;
    private bool canTimeOut;
    private bool fail;
    private bool complete;
    public AudioSource PointsSound;
    public GameObject scripthide;
    public Text coinstext;
    /// <summary>
    /// Set once a fail interstitial has been attempted, so AdsFail tries at most one per instance.
    /// </summary>
    public bool ads;
    public GameObject Planee;
    /// <summary>
    /// Guards completeGamefunction so the rewards and the level unlock are applied once.
    /// </summary>
    public bool gamecomplete;

    void Awake()
    {
        flag = true;
        canTimeOut = true;
        t = 104;
        counter = 0;
        particalno = 0;

    }
    void Start()
    {

        // ADSUNLOCK 0 means ads are enabled; GetInt also returns 0 when the key was never saved.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            //For Admob ads
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0,"defaultBanner");
        }

        gamecomplete = false;
        // Finds the player by tag; completeGamefunction later freezes its Rigidbody.
        Planee = GameObject.FindGameObjectWithTag("Player");
        Debug.Log(PlayerPrefs.GetInt("unlockLevel"));
        ads = false;
        coinstext.text = "$ " + PlayerPrefs.GetInt("coins").ToString();
        // Sets the target checkpoints per level, rising by one every three levels from 3, so total
        // = (level - 1) / 3 + 3. For example, level 8 gives 7 / 3 + 3 = 5. Levels outside 1-20
        // keep the Inspector value.
        if (PlayerPrefs.GetInt("level_number") == 1) { total = 3; }
        if (PlayerPrefs.GetInt("level_number") == 2) { total = 3; }
        if (PlayerPrefs.GetInt("level_number") == 3) { total = 3; }
        if (PlayerPrefs.GetInt("level_number") == 4) { total = 4; }
        if (PlayerPrefs.GetInt("level_number") == 5) { total = 4; }
        if (PlayerPrefs.GetInt("level_number") == 6) { total = 4; }
        if (PlayerPrefs.GetInt("level_number") == 7) { total = 5; }
        if (PlayerPrefs.GetInt("level_number") == 8) { total = 5; }
        if (PlayerPrefs.GetInt("level_number") == 9) { total = 5; }
        if (PlayerPrefs.GetInt("level_number") == 10) { total = 6; }
        if (PlayerPrefs.GetInt("level_number") == 11) { total = 6; }
        if (PlayerPrefs.GetInt("level_number") == 12) { total = 6; }
        if (PlayerPrefs.GetInt("level_number") == 13) { total = 7; }
        if (PlayerPrefs.GetInt("level_number") == 14) { total = 7; }
        if (PlayerPrefs.GetInt("level_number") == 15) { total = 7; }
        if (PlayerPrefs.GetInt("level_number") == 16) { total = 8; }
        if (PlayerPrefs.GetInt("level_number") == 17) { total = 8; }
        if (PlayerPrefs.GetInt("level_number") == 18) { total = 8; }
        if (PlayerPrefs.GetInt("level_number") == 19) { total = 9; }
        if (PlayerPrefs.GetInt("level_number") == 20) { total = 9; }

        totalScore.text = total.ToString();
        print(PlayerPrefs.GetInt("level_number"));
        print(PlayerPrefs.GetInt("unlockLevel"));
        print(t);
        // Time.timeScale is global and keeps whatever a previous scene's pause or fail left, so it
        // is reset here.
        Time.timeScale = 1;
        // The first tick comes after 0.1 s, and apk then re-arms itself every second. Invoke runs
        // on scaled time, so a tiny timeScale nearly stops the countdown.
        Invoke("apk", 0.1f);
    }
    /// <summary>
    /// Self-rescheduling one-second tick; completeGamefunction ends the chain with CancelInvoke.
    /// </summary>
    void apk()
    {
        t--;
        Invoke("apk", 1.0f);
    }
    /// <summary>
    /// Only colliders tagged checkpoints count. Each one shows chkpointtext for one second and
    /// plays PointsSound.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "checkpoints")
        {
            chkpointtext.SetActive(true);
            Invoke("stopanim", 1.0f);
            PointsSound.Play();
            Debug.Log(PointsSound);
            counter++;
            // Turning off both the collider and the object keeps the same checkpoint from counting
            // twice.
            col.gameObject.GetComponent<CapsuleCollider>().enabled = false;
            col.gameObject.SetActive(false);
            Debug.Log(counter);
            Debug.Log("Its Counter" + counter);
            // Turns the four particle objects off half a second later; this has no visible effect
            // if they were already off.
            Invoke("partD", 0.5f);
            obtainScore.text = counter.ToString();
        }
    }
    public void stopanim()
    {
        chkpointtext.SetActive(false);
    }
    void OnCollisionEnter(Collision coll)
    {

        // Hitting a building hides scripthide and turns on all four particle objects; no fail
        // panel is shown from here.
        if (coll.gameObject.tag == "buildings")
        {
            scripthide.gameObject.SetActive(false);
            a = 1;

            ParticalS1.gameObject.SetActive(true);
            ParticalS2.gameObject.SetActive(true);
            ParticalS3.gameObject.SetActive(true);
            ParticalS4.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Shows the fail panel at once, without pausing time or muting audio.
    /// </summary>
    public void abc()
    {
        levelFail.gameObject.SetActive(true);
    }
    public void partD()
    {
        ParticalS1.gameObject.SetActive(false);
        ParticalS2.gameObject.SetActive(false);
        ParticalS3.gameObject.SetActive(false);
        ParticalS4.gameObject.SetActive(false);
    }

    /// <summary>
    /// Waits 0.8 s of scaled time, then shows the fail panel, nearly freezes time and mutes audio.
    /// </summary>
    IEnumerator levfp()
    {
        yield return new WaitForSeconds(0.8f);
        levelFail.gameObject.SetActive(true);
        Time.timeScale = 0.001f;
        AudioListener.volume = 0;
        Debug.Log("Oh kdshfasdhfjklsdh fsdjklfh jklsdfjkhsdjklfh jksdhfjkhsdjkfhjk ");
    }
    // Update is called once per frame
    void Update()
    {
        // Escape, read through ControlFreak2 input, pauses the same way gamepause does but shows
        // no ads.
        if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape))
        {


            Time.timeScale = 0.0001f;
            levelP.gameObject.SetActive(true);
            AudioListener.volume = 0;
        }
        // Each block pairs a level with its target from the Start table. On a match it applies the
        // rewards at once, shows the complete panel after 1.8 s and an ad after 2.1 s, then clears
        // flag so no block runs again.
        if (counter == 3 && flag == true && PlayerPrefs.GetInt("level_number") == 1)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 3 && flag == true && PlayerPrefs.GetInt("level_number") == 2)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 3 && flag == true && PlayerPrefs.GetInt("level_number") == 3)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 4 && flag == true && PlayerPrefs.GetInt("level_number") == 4)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 4 && flag == true && PlayerPrefs.GetInt("level_number") == 5)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 4 && flag == true && PlayerPrefs.GetInt("level_number") == 6)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 5 && flag == true && PlayerPrefs.GetInt("level_number") == 7)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 5 && flag == true && PlayerPrefs.GetInt("level_number") == 8)
        {

            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 5 && flag == true && PlayerPrefs.GetInt("level_number") == 9)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 6 && flag == true && PlayerPrefs.GetInt("level_number") == 10)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 6 && flag == true && PlayerPrefs.GetInt("level_number") == 11)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 6 && flag == true && PlayerPrefs.GetInt("level_number") == 12)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 7 && flag == true && PlayerPrefs.GetInt("level_number") == 13)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 7 && flag == true && PlayerPrefs.GetInt("level_number") == 14)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 7 && flag == true && PlayerPrefs.GetInt("level_number") == 15)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 8 && flag == true && PlayerPrefs.GetInt("level_number") == 16)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 8 && flag == true && PlayerPrefs.GetInt("level_number") == 17)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 8 && flag == true && PlayerPrefs.GetInt("level_number") == 18)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 9 && flag == true && PlayerPrefs.GetInt("level_number") == 19)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        if (counter == 9 && flag == true && PlayerPrefs.GetInt("level_number") == 20)
        {
            completeGamefunction();
            Invoke("delaylevelfailed", 1.8f);
            Invoke("compAd", 2.1f);
            flag = false;

        }
        // t changes only in whole steps, so the text shows whole numbers such as 104.
        timerText.text = t.ToString();
        // canTimeOut and resetting t to 100 keep this branch from running twice; timeScale 0 also
        // stops apk.
        if (t < 0 && canTimeOut == true)
        {
            AudioListener.volume = 0;
            levelFail.gameObject.SetActive(true);
            Time.timeScale = 0;
            t = 100;
            canTimeOut = false;
            // AdsFail checks ADSUNLOCK itself, so it is called without a check here.
            AdsFail();
        }

    }
    /// <summary>
    /// Closes the pause panel and restores volume and normal time. It then swaps the pause screen's
    /// medium-rectangle banner back to the standard top-right banner.
    /// </summary>
    public void Resumegame()
    {
        levelP.gameObject.SetActive(false);
        AudioListener.volume = 1;
        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            // The old banner is removed first so the replacement can reuse the same name.
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
            Debug.Log("Ads showing in very first start");
        }

    }
    public void MainMenu()
    {
        AudioListener.volume = 1;

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            //For Admob ads
            Admob.Instance().removeBanner("defaultBanner");
            // Shows a medium-rectangle banner at bottom right before the menu scene loads.
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
            Debug.Log("Ads showing in very first start");
        }

        Application.LoadLevel("mainmenu");

        // timeScale is global and survives the scene change, so it is set back to 1 here.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Reloads the Main scene; the new instance's Awake sets t back to 104 and counter to 0.
    /// </summary>
    public void Restart()
    {
        AudioListener.volume = 1;
        levelFail.gameObject.SetActive(false);
        t = 0;
        Debug.ClearDeveloperConsole();
        print("jkkkk");
        Application.LoadLevel("Main");

        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            //For Admob ads
            Admob.Instance().removeBanner("defaultBanner");
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
            Debug.Log("Ads showing in very first start");
        }


    }
    /// <summary>
    /// Ads are tried in order: Unity Ads first, then a Heyzap interstitial. Nothing more is shown
    /// if neither is ready.
    /// </summary>
    public void gamepause()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Debug.Log("Its pause button ads");
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_RIGHT, 0, "defaultBanner");
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.fetch();
                HZInterstitialAd.show();
            }
        }
        Time.timeScale = 0.0001f;
        levelP.gameObject.SetActive(true);
        AudioListener.volume = 0;
    }
    /// <summary>
    /// Saves SelectionPanel as 1 and loads the menu scene. Unlike the other handlers, it shows the
    /// banner without checking ADSUNLOCK and leaves timeScale as it is.
    /// </summary>
    public void NextGame()
    {
        AudioListener.volume = 1;

        PlayerPrefs.SetInt("SelectionPanel", 1);
        Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
        Application.LoadLevel("mainmenu");
    }
    /// <summary>
    /// Fallback chain for the completion ad: Unity Ads if ready, else a ready AdMob interstitial
    /// (shown, then the next one loaded), else a StartApp ad.
    /// </summary>
    public void compAd()
    {
        Debug.Log("2");
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Debug.Log("Its a levelcompelet ads");
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_RIGHT, 0, "defaultBanner");
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
            }
            else
            {
                StartAppWrapper.loadAd();
                StartAppWrapper.showAd();
            }
        }
    }
    /// <summary>
    /// Fail ads are tried in the order Heyzap, Unity Ads, then AdMob. The banner is shown on every
    /// call, but the ads flag limits interstitials to the first call.
    /// </summary>
    public void AdsFail()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_RIGHT, 0, "defaultBanner");
            Debug.Log("Its levelfail ad");
            if (ads == false)
            {
                if (HZInterstitialAd.IsAvailable())
                {
                    HZInterstitialAd.fetch();
                    HZInterstitialAd.show();
                }
                else if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (Admob.Instance().isInterstitialReady())
                {
                    Admob.Instance().showInterstitial();
                    Admob.Instance().loadInterstitial();
                }
                ads = true;
            }
        }
    }
    public void Levelads()
    {
    }
    /// <summary>
    /// Hides okbutton, reveals the timer and sets the countdown to 100; the running apk chain keeps
    /// ticking from that value.
    /// </summary>
    public void okbtnhide()
    {

        okbutton.SetActive(false);
        timerText.gameObject.SetActive(true);
        t = 100;


    }
    /// <summary>
    /// Freezes the player (kinematic, no rotation), turns on its first child and mutes audio. It
    /// then stops the countdown and grants progress and coins.
    /// </summary>
    public void completeGamefunction()
    {
        if (gamecomplete == false)
        {
            Planee.GetComponent<Rigidbody>().freezeRotation = true;
            Planee.GetComponent<Rigidbody>().isKinematic = true;
            Planee.transform.GetChild(0).gameObject.SetActive(true);
            AudioListener.volume = 0;
            // The countdown stops here, so it cannot fail a level that is already complete.
            CancelInvoke("apk");
            // The next level unlocks only when the newest unlocked one is played. With unlockLevel
            // 4, finishing level 5 raises it to 5, while replaying level 3 (3 - 1 = 2) changes
            // nothing.
            if (PlayerPrefs.GetInt("level_number") - 1 == PlayerPrefs.GetInt("unlockLevel"))
            {
                PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel") + 1);
            }
            // Every completion adds 1500 coins, replays included.
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 1500);
            gamecomplete = true;
        }
    }
    /// <summary>
    /// Shows the completion panel levelCom and restores normal time; it runs 1.8 s after Update
    /// detects completion.
    /// </summary>
    public void delaylevelfailed()
    {
        levelCom.SetActive(true);
        Time.timeScale = 1;
        Debug.Log("1");
    }

}
