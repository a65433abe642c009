// Stand-in for Unity Ads: there is no ad service here; it prints what it does.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId)
        {
            System.Console.WriteLine("Ads: initialised for game " + gameId);
        }

        public static void Show()
        {
            System.Console.WriteLine("Ads: an ad is shown");
        }
    }
}
