// Stand-in for the ad networks that GUIManager and Player show interstitials through: it only prints
// that an ad was asked for; no ad service is called.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();

	public void ShowUnityAdmobHeyzap()
	{
		Debug.Log ("Ad: an interstitial was asked for");
	}
}
