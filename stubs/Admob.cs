// Stand-in for the AdMob plug-in (namespace admob): shows nothing, prints which ad it would show.
// It starts with no interstitial loaded, as on a machine with no ad network.
using System;
using System.Collections.Generic;

namespace admob
{
    public enum AdSize
    {
        Banner,
        MediumRectangle
    }

    public enum AdPosition
    {
        TOP_RIGHT,
        BOTTOM_RIGHT,
        MIDDLE_CENTER
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();

        // The banner kept under each name until removeBanner.
        public readonly Dictionary<string, string> banners = new Dictionary<string, string>();

        // Set by loadInterstitial, used up by showInterstitial.
        public bool interstitialLoaded;

        public static Admob Instance()
        {
            return instance;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string name)
        {
            banners[name] = size + " at " + position;
            Console.WriteLine("[ad] AdMob banner " + name + ": " + banners[name]);
        }

        public void removeBanner(string name)
        {
            if (banners.Remove(name))
            {
                Console.WriteLine("[ad] AdMob banner " + name + " removed");
            }
        }

        public bool isInterstitialReady()
        {
            return interstitialLoaded;
        }

        public void showInterstitial()
        {
            if (interstitialLoaded)
            {
                interstitialLoaded = false;
                Console.WriteLine("[ad] AdMob interstitial");
            }
        }

        public void loadInterstitial()
        {
            interstitialLoaded = true;
        }
    }
}
