// Stand-in for the Facebook SDK (a sign-in and sharing service): always initialised; app events are printed.
using UnityEngine;

namespace Facebook.Unity
{
    public interface IShareResult
    {
    }

    public static class FB
    {
        public static bool IsInitialized
        {
            get { return true; }
        }

        public static void LogAppEvent(string eventName)
        {
            Debug.Log("[FB] app event: " + eventName);
        }
    }
}
