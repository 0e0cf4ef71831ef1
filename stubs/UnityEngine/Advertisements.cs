// Stand-in for Unity Ads (UnityEngine.Advertisements), the ads service, which is not rebuilt: no network and
// no video. Ads are supported, ready once initialised, and showing one logs the placement shown.
namespace UnityEngine.Advertisements {

    public static class Advertisement {

        public static bool isInitialized;

        /// <summary>
        /// Fixed true here; Unity Ads checks the platform.
        /// </summary>
        public static bool isSupported => true;

        public static void Initialize(string gameId) => isInitialized = true;

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId) => Debug.Log("Advertisement: showing the \"" + placementId + "\" ad");
    }
}
