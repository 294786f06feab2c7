// Stand-in for the StartApp ad SDK: loadAd readies an exit ad and onBackPressed shows it (prints so)
// once; no ad service is called.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool adReady;

		public static void loadAd()
		{
			adReady = true;
		}

		/// <summary>True when a ready exit ad was shown; false lets the caller handle the back press.</summary>
		public static bool onBackPressed(string gameObjectName)
		{
			if (!adReady)
				return false;
			adReady = false;
			Debug.Log ("StartApp: exit ad shown for " + gameObjectName);
			return true;
		}
	}
}
