// Stand-in for the phone's share sheet: prints what would be shared.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string text, string url)
	{
		Debug.Log ("Share: " + text + " " + url);
	}
}
