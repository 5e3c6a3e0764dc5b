// Stand-in for Unity Ads (UnityEngine.Advertisements): no network. Initialize makes one ad ready; a
// show uses it up and logs it with the game id.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static string gameId;
		static bool ready;
		public static bool isInitialized { get { return gameId != null; } }
		public static void Initialize(string appId)
		{
			gameId = appId;
			ready = true;
		}
		public static bool IsReady() { return ready; }
		public static void Show()
		{
			if (ready) Debug.Log("Unity Ads shown: game " + gameId);
			ready = false;
		}
		internal static void Reset() { gameId = null; ready = false; }
	}
}
