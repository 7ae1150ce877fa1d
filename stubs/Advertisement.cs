// Stand-in for the ad service, which can't be had here: no ad is fetched or shown; each request
// prints one line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => System.Console.WriteLine("Advertisement: interstitial asked for (stand-in, nothing shown)");
    }
}
