// Stand-in for the Heyzap SDK (namespace Heyzap): shows nothing, prints which ad it would show.
// It starts with no interstitial loaded, as on a machine with no ad network.
using System;

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        // Set by fetch, used up by show.
        public static bool loaded;

        public static bool IsAvailable()
        {
            return loaded;
        }

        public static void fetch()
        {
            loaded = true;
        }

        public static void show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("[ad] Heyzap interstitial");
            }
        }
    }
}
