// Stand-in for the Heyzap ad SDK: there is no ad network here, so no ad is ever available.
namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool IsAvailable() => false;
		public static void Show() { }
	}

	public static class HZBannerAd
	{
		public static void Hide() { }
	}
}
