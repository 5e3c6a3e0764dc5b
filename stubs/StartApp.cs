// Stand-in for the StartApp ads plug-in (StartApp.StartAppWrapper): no network. loadAd makes one ad
// ready; showAd uses it up and logs it.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool initialized, ready;
		public static void init() { initialized = true; }
		public static void loadAd() { ready = true; }
		public static void showAd()
		{
			if (ready) Debug.Log("StartApp ad shown" + (initialized ? "" : " (not initialised)"));
			ready = false;
		}
		internal static void Reset() { initialized = ready = false; }
	}
}
