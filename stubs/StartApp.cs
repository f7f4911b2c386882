// Stand-in for the StartApp SDK (namespace StartApp): shows nothing, prints which ad it would show.
// It starts with no ad loaded, as on a machine with no ad network.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        // Set by loadAd, used up by showAd.
        public static bool loaded;

        public static void loadAd()
        {
            loaded = true;
        }

        public static void showAd()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("[ad] StartApp ad");
            }
        }
    }
}
