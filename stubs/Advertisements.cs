// Stand-in for Unity Ads (UnityEngine.Advertisements): shows nothing, prints which ad it would show.
// No ad is ready unless a test sets ready; showing uses it up.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            if (ready)
            {
                ready = false;
                Console.WriteLine("[ad] Unity Ads video");
            }
        }
    }
}
