/*
 * Runs the main menu. The start panel leads to a four-plane carousel, which leads to the level
 * panel, with sound and exit panels on the side. The carousel index x names the one plane preview
 * that is active. Update uses the "plane1"–"plane3" ownership flags to decide whether the play
 * button or a buy button shows. unlock spends "coins" and sets those flags. The chosen plane is
 * saved as "planSelected" and the chosen level as "level_number", and the "Main" scene loads 5.2 s
 * after a level button is pressed. Ad banners and interstitials are requested only while
 * "ADSUNLOCK" is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;
using System;

public class playmanuscene : MonoBehaviour
{
    private bool AdmobSplash;


    /// <summary>
    /// startP, PlanGuiP (with pmp) and selectlevelP are the screens the button handlers swap
    /// between. Each handler turns one on and the others off.
    /// </summary>
    public GameObject startP;

    public GameObject pmp;

    public GameObject selectlevelP;

    public GameObject PlanGuiP;

    /// <summary>
    /// Exactly four previews are expected: Start, Update and unlock index 0–3 directly.
    /// </summary>
    public GameObject[] Planes;

    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across scene loads. Start
    /// saves it to planSelected and then zeroes it.
    /// </summary>
    public static int AeroPlanNo;

    /// <summary>
    /// btns[0] is the select button. btns[k] for k 1–3 shows for Planes[k] while that plane's
    /// ownership flag is not 1.
    /// </summary>
    public GameObject[] btns;

    public int btnNo;

    public int soundVal = 1;

    public GameObject Exitp;

    /// <summary>
    /// Level buttons in order; button i becomes interactable when i is at most the stored
    /// unlockLevel.
    /// </summary>
    public Button[] LevelNum;

    public GameObject SoundP;

    public int i;

    public GameObject soundOn;

    public GameObject soundOff;

    /// <summary>
    /// At least one clip is required, because btnsound picks one at random on every click.
    /// </summary>
    public AudioClip[] btnSoundClick;

    public GameObject lodaingbar2;

    public GameObject Coin;

    public Text coint;


    public GameObject insuficentcointext;


    public int[] myArray;

    /// <summary>
    /// Starts true so the first Update runs the unlock pass once. Setting it true again repeats
    /// that pass.
    /// </summary>
    public bool myFlag = true;




    /// <summary>
    /// Start is queued to run again 5 seconds later on top of Unity's own call, which resets the
    /// sound flag a second time; showing the plane panel cancels that run.
    /// </summary>
    void Awake()

    {




        // Invoke After Started():
        Invoke("Start", 5f);

        // A SelectionPanel of 1 opens the level panel instead of the start panel. The key is then
        // cleared to 0 so the following load starts normally.
        if (PlayerPrefs.GetInt("SelectionPanel") == 1)
        {

            if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
            {
                UnityEngine.Debug.Log("its on bottom right");
                // Each screen change moves the single banner to its own size and position. Every
                // ad call in this class is skipped when ADSUNLOCK is not 0.
                Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
            }
            startP.SetActive(false);
            PlanGuiP.SetActive(false);
            selectlevelP.SetActive(true);
            PlayerPrefs.SetInt("SelectionPanel", 0);
        }
    }
    void Start()
    {



        // The order matters: the static value is saved first, and only then reset to 0.
        PlayerPrefs.SetInt("planSelected", AeroPlanNo);
        AeroPlanNo = 0;
        btnNo = 0;

        // Resets the carousel to plane 0 to match x = 0 below. next and previous rely on x naming
        // the one active plane.
        Planes[0].SetActive(true);
        Planes[1].SetActive(false);
        Planes[2].SetActive(false);
        Planes[3].SetActive(false);

        x = 0;

        btns[0].SetActive(true);

        print(PlayerPrefs.GetInt("coins"));


        UnityEngine.Debug.Log("LevelNo." + PlayerPrefs.GetInt("level_number"));


        // The sound flag is reset to match AudioListener.volume, so sound_on's first press toggles it.
        PlayerPrefs.SetInt("Sound", AudioListener.volume > 0 ? 1 : 0);
        // Invoke delays such as OnLoad's 5.2 s run on scaled time, so a timeScale of 0 left over
        // would stall them.
        Time.timeScale = 1;
    }


    // Update is called once per frame
    void Update()
    {



        if (myFlag)
        {

            // A missing unlockLevel key reads as 0, which still enables the first button.
            int howmanyLevelsOpened = PlayerPrefs.GetInt("unlockLevel");
            // Uses <=, so a stored value of n enables n+1 buttons, and stops at the last button.
            for (int i = 0; i <= howmanyLevelsOpened && i < LevelNum.Length; i++)
            {
                LevelNum[i].interactable = true;

                UnityEngine.Debug.Log("LevelNo." + PlayerPrefs.GetInt("level_number"));

                UnityEngine.Debug.Log("Button No." + LevelNum[i]);

            }
            myFlag = false;

        }




        // Refreshed every frame, so a purchase made in unlock shows in the label straight away.
        coint.text = ("$" + "  " + PlayerPrefs.GetInt("coins").ToString());

        // Only one plane is active, so one of these blocks decides the buttons. Plane 0 or an
        // owned plane gets btns[0], and an unowned Planes[k] gets btns[k]. Example: Planes[2]
        // active with plane2 = 0 shows btns[2] only.
        if (Planes[0].activeInHierarchy)
        {
            btns[0].SetActive(true);
            btns[1].SetActive(false);
            btns[2].SetActive(false);
            btns[3].SetActive(false);
        }

        if (Planes[1].activeInHierarchy && PlayerPrefs.GetInt("plane1") == 1)
        {
            btns[0].SetActive(true);
            btns[1].SetActive(false);
            btns[2].SetActive(false);
            btns[3].SetActive(false);
        }
        else if (Planes[1].activeInHierarchy)
        {
            btns[0].SetActive(false);
            btns[1].SetActive(true);
            btns[2].SetActive(false);
            btns[3].SetActive(false);

        }

        if (Planes[2].activeInHierarchy && PlayerPrefs.GetInt("plane2") == 1)
        {
            btns[0].SetActive(true);
            btns[1].SetActive(false);
            btns[2].SetActive(false);
            btns[3].SetActive(false);
        }
        else if (Planes[2].activeInHierarchy)
        {
            btns[0].SetActive(false);
            btns[2].SetActive(true);
            btns[1].SetActive(false);
            btns[3].SetActive(false);

        }

        if (Planes[3].activeInHierarchy && PlayerPrefs.GetInt("plane3") == 1)
        {
            btns[0].SetActive(true);
            btns[1].SetActive(false);
            btns[2].SetActive(false);
            btns[3].SetActive(false);
        }
        else if (Planes[3].activeInHierarchy)
        {
            btns[0].SetActive(false);
            btns[3].SetActive(true);
            btns[1].SetActive(false);
            btns[2].SetActive(false);
        }

        // Escape is also what Unity reports for the Android back button. The exit panel it opens
        // is closed by Cancel or left through Exit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Exitp.gameObject.SetActive(true);

        }


    }

    public void Startbtn()
    {

        btnsound();
        // Start's second run would reset the carousel and the saved plane once planes are shown.
        CancelInvoke("Start");

        startP.gameObject.SetActive(false);
        PlanGuiP.gameObject.SetActive(true);
        pmp.SetActive(true);
        // Moves the banner to a small one at the top right for the plane screen; gobackstart
        // restores the bottom-right rectangle.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
        }
    }

    public void gobackstart()
    {
        btnsound();
        startP.gameObject.SetActive(true);
        pmp.SetActive(false);
        PlanGuiP.SetActive(false);

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
        }
    }

    public void gotolevels()
    {
        // The Coin panel shown here is hidden again only when AeroPlanNo is 2, btnNo is 3 and
        // coins are at least 25000.
        Coin.SetActive(true);
        btnsound();
        if (AeroPlanNo == 0 && btnNo == 0)
        {
        }

        if (AeroPlanNo == 1 && btnNo == 1 && PlayerPrefs.GetInt("coins") >= 12000)
        {
        }

        if (AeroPlanNo == 2 && btnNo == 3 && PlayerPrefs.GetInt("coins") >= 25000)
        {

            Coin.SetActive(false);
        }


    }

    public int x;
    public void next()
    {

        // Keeps x within 0–3. At the last plane, next does nothing and plays no click.
        if (x < 3)
        {
            btnsound();
            Planes[x].SetActive(false);
            Planes[x + 1].SetActive(true);
            x++;
        }

    }
    public void previous()
    {

        // At plane 0, previous does nothing.
        if (x > 0)
        {
            btnsound();
            Planes[x].SetActive(false);
            Planes[x - 1].SetActive(true);
            x--;
        }
    }

    public void gobacktoPSM()
    {
        insuficentcointext.SetActive(false);
        btnsound();
        // Cancels the delayed Start here as well, so returning from the level panel does not reset
        // the carousel and planSelected.
        CancelInvoke("Start");
        pmp.SetActive(true);
        selectlevelP.SetActive(false);
        PlanGuiP.SetActive(true);

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
        }
    }

    public void LevelSelectionBtn(int number)
    {
        btnsound();

        // number is the 1-based level that levelSelection reads in the Main scene, where only 1–20
        // are handled.
        PlayerPrefs.SetInt("level_number", number);

        UnityEngine.Debug.Log(PlayerPrefs.GetInt("level_number"));
        lodbar.SetActive(true);


        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_CENTER, 0, "defaultBanner");
            // An interstitial is shown only if one has already loaded, and a new one is requested
            // straight after.
            if (Admob.Instance().isInterstitialReady())
            {
                UnityEngine.Debug.Log("Its insterstitial ad");
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
            }
        }
        // OnLoad runs after 5.2 s of scaled time, while the loading bar and any ad are on screen.
        Invoke("OnLoad", 5.2f);

    }


    public void OnLoad()
    {
        // Loading by name replaces the current scene, so this menu object is destroyed along with
        // it.
        Application.LoadLevel("Main");
    }
    public void Exit()
    {
        btnsound();
        Application.Quit();
    }

    public void Cancel()
    {
        btnsound();
        Exitp.gameObject.SetActive(false);
    }
    public GameObject lodbar;
    public void soundbtn()
    {
        btnsound();
        SoundP.gameObject.SetActive(true);
    }

    public void soundback()
    {
        btnsound();
        SoundP.gameObject.SetActive(false);
    }
    public void sound_on()
    {
        // A Sound value of 1 means audio is on. This branch mutes it and shows soundOn, so the
        // next press takes the else branch and turns audio back on.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 0f;
            soundOn.gameObject.SetActive(true);
            soundOff.gameObject.SetActive(false);

            PlayerPrefs.SetInt("Sound", 0);

        }
        else
        {
            btnsound();
            AudioListener.volume = 1f;
            soundOn.gameObject.SetActive(false);
            soundOff.gameObject.SetActive(true);
            PlayerPrefs.SetInt("Sound", 1);
        }


    }
    /// <summary>
    /// Closes the Coin panel and the insufficient-coins message without changing any saved value.
    /// </summary>
    public void backp()
    {
        Coin.SetActive(false);
        insuficentcointext.SetActive(false);

    }
    /// <summary>
    /// Tests each of the four planes in turn, but only the active one can pass its
    /// activeInHierarchy check. Plane 0 costs nothing. Planes 1, 2 and 3 cost 10000, 18000 and
    /// 25000 coins and set plane1, plane2 and plane3 to 1.
    /// </summary>
    public void unlock()
    {
        btnsound();

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
        }
        if (Planes[0].activeInHierarchy)
        {
            UnityEngine.Debug.Log("Its working");
            Coin.SetActive(false);
            PlayerPrefs.SetInt("plane1", 0);
            btnsound();

            // Saves the carousel index x, not AeroPlanNo, as the plane that levelSelection will
            // activate.
            PlayerPrefs.SetInt("planSelected", x);
            UnityEngine.Debug.Log(PlayerPrefs.GetInt("planSelected"));
            pmp.gameObject.SetActive(false);
            selectlevelP.SetActive(true);
            PlanGuiP.SetActive(false);

        }

        else
        {
            insuficentcointext.gameObject.SetActive(true);
        }


        
        if (Planes[1].activeInHierarchy)
        {
            // With too few coins, nothing in this branch runs. Example: with 12000 coins, buying
            // plane 1 leaves 2000 and sets plane1 = 1, after which Update shows btns[0] for it.
            if (PlayerPrefs.GetInt("coins") >= 10000)
            {
                PlayerPrefs.SetInt("plane1", 1);
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 10000);
                btnsound();

                Coin.SetActive(false);
                PlayerPrefs.SetInt("planSelected", x);
                UnityEngine.Debug.Log(PlayerPrefs.GetInt("planSelected"));
                pmp.gameObject.SetActive(false);
                selectlevelP.SetActive(true);
                PlanGuiP.SetActive(false);

            }


        }
        else
        {
            insuficentcointext.gameObject.SetActive(true);
        }
        
        if (Planes[2].activeInHierarchy)
        {
            if (PlayerPrefs.GetInt("coins") >= 18000)
            {
                PlayerPrefs.SetInt("plane2", 1);
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 18000);
                btnsound();

                Coin.SetActive(false);
                PlayerPrefs.SetInt("planSelected", x);
                UnityEngine.Debug.Log(PlayerPrefs.GetInt("planSelected"));
                pmp.gameObject.SetActive(false);
                selectlevelP.SetActive(true);
                PlanGuiP.SetActive(false);

            }


        }
        else
        {
            insuficentcointext.gameObject.SetActive(true);
        }
            if (Planes[3].activeInHierarchy)
            {
                if (PlayerPrefs.GetInt("coins") >= 25000)
                {
                    PlayerPrefs.SetInt("plane3", 1);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 25000);
                    btnsound();

                    Coin.SetActive(false);
                    PlayerPrefs.SetInt("planSelected", x);
                    UnityEngine.Debug.Log(PlayerPrefs.GetInt("planSelected"));
                    pmp.gameObject.SetActive(false);
                    selectlevelP.SetActive(true);
                    PlanGuiP.SetActive(false);

                }
            }
            else
            {
                insuficentcointext.gameObject.SetActive(true);
            }
        
    }

    public void rateUs()
    {
        btnsound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flight.simulator");

    }

    public void More()
    {
        btnsound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void btnsound()
    {
        // Looks up the object named sounddd on every click and sets its AudioSource volume to 0.
        // If no object has that name, Find returns null and this line throws.
        GameObject.Find("sounddd").GetComponent<AudioSource>().volume = 0f;
        // Random.Range with ints excludes the upper bound, so with 3 clips the index is 0, 1 or 2.
        AudioSource.PlayClipAtPoint(btnSoundClick[UnityEngine.Random.Range(0, btnSoundClick.Length)], transform.position);
    }
    public void selectionbutton()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
        }
        Coin.SetActive(true);
        btnsound();
        // AeroPlanNo and btnNo are both 0 after Start, so this branch saves x as planSelected. The
        // later branches save AeroPlanNo itself when it is 1–3.
        if (AeroPlanNo == 0 && btnNo == 0)
        {
            Coin.SetActive(false);
            btns[0].SetActive(true);
            PlayerPrefs.SetInt("planSelected", x);
            UnityEngine.Debug.Log(PlayerPrefs.GetInt("planSelected"));
            pmp.gameObject.SetActive(false);
            selectlevelP.SetActive(true);
            PlanGuiP.SetActive(false);
        }

        if (AeroPlanNo == 1)
        {
            Coin.SetActive(false);
            btns[0].SetActive(true);
            PlayerPrefs.SetInt("planSelected", AeroPlanNo);
            UnityEngine.Debug.Log(PlayerPrefs.GetInt("planSelected"));
            pmp.gameObject.SetActive(false);
            selectlevelP.SetActive(true);
            PlanGuiP.SetActive(false);

        }

        if (AeroPlanNo == 2)
        {
            Coin.SetActive(false);
            btns[0].SetActive(true);
            PlayerPrefs.SetInt("planSelected", AeroPlanNo);
            UnityEngine.Debug.Log(PlayerPrefs.GetInt("planSelected"));
            pmp.gameObject.SetActive(false);
            selectlevelP.SetActive(true);
            PlanGuiP.SetActive(false);

        }

        if (AeroPlanNo == 3)
        {
            Coin.SetActive(false);
            btns[0].SetActive(true);
            PlayerPrefs.SetInt("planSelected", AeroPlanNo);
            UnityEngine.Debug.Log(PlayerPrefs.GetInt("planSelected"));
            pmp.gameObject.SetActive(false);
            selectlevelP.SetActive(true);
            PlanGuiP.SetActive(false);

        }

    }

}
