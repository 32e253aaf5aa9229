// Stand-in for the StartApp ad SDK: it notes that an ad was asked for and never shows one.
namespace StartApp
{
    public static class StartAppWrapper
    {
        public static bool adRequested;

        public static void loadAd()
        {
            adRequested = true;
        }

        /// <summary>
        /// No ad is shown on back, so the answer is always false.
        /// </summary>
        public static bool onBackPressed(string gameObjectName)
        {
            return false;
        }
    }
}
