/*
 * Each frame it checks the static checkpoints.a. When it is 1, abc is scheduled after 1 s to show
 * dd and mute audio, and AdsFails after 1.2 s. While ADSUNLOCK is 0, AdsFails shows a banner and
 * tries one interstitial: Heyzap first, then Unity Ads, then AdMob.
 */
using UnityEngine;
using admob;
using Heyzap;
using UnityEngine.Advertisements;

public class rest : MonoBehaviour
{
    public GameObject dd;


    public bool ads1;


    // Use this for initialization
    void Start()
    {

        ads1 = false;

    }

    // Update is called once per frame
    void Update()
    {

        if (checkpoints.a == 1)
        {

            Invoke("abc", 1f);
            Invoke("AdsFails", 1.2f);
            // Clearing the flag in the same frame stops the two invokes from being scheduled again
            // on every following frame.
            checkpoints.a = 0;

        }

    }

    public void abc()
    {

        dd.SetActive(true);
        AudioListener.volume = 0f;
    }

    public void AdsFails()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {

            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_RIGHT, 0, "defaultBanner");
            UnityEngine.Debug.Log("Its levelfail ad");
            // ads1 is set true after the first attempt and is reset only in Start. Later calls on
            // this component still show the banner but skip every interstitial.
            if (!ads1)
            {
                //If Ads Is Available
                if (HZInterstitialAd.IsAvailable())
                {
                    HZInterstitialAd.fetch();
                    HZInterstitialAd.show();
                }
                else
                {
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                    else
                    {
                        if (Admob.Instance().isInterstitialReady())
                        {
                            Admob.Instance().showInterstitial();
                            Admob.Instance().loadInterstitial();
                        }
                    }
                }

                //setting up true
                ads1 = true;
            }
        }
    }
}
