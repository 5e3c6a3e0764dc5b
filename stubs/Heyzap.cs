// Stand-in for the Heyzap ads SDK (namespace Heyzap): no network. A fetch makes one ad ready; a show
// uses it up and logs it with the publisher id.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static string publisherId;
		public static void Start(string publisher_id, int options) { publisherId = publisher_id; }
		internal static void Reset()
		{
			publisherId = null;
			HZInterstitialAd.ready = HZVideoAd.ready = false;
		}
		internal static void Show(string kind, bool ready)
		{
			if (ready) Debug.Log("Heyzap " + kind + " shown: publisher " + publisherId);
		}
	}

	public static class HZInterstitialAd
	{
		internal static bool ready;
		public static void Fetch() { ready = true; }
		public static void Show() { HeyzapAds.Show("interstitial", ready); ready = false; }
	}

	public static class HZVideoAd
	{
		internal static bool ready;
		public static void Fetch() { ready = true; }
		public static bool IsAvailable() { return ready; }
		public static void Show() { HeyzapAds.Show("video", ready); ready = false; }
	}
}
