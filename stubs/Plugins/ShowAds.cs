// Stand-in for the ad networks (Unity Ads, StartApp, Heyzap), which are not rebuilt: each call prints which
// network was asked for an ad.
using UnityEngine;

public class ShowAds {

	public static void ShowUnityadd(){
		Debug.Log ("ShowAds: Unity Ads asked for an ad");
	}
	public static void ShowStartApp(){
		Debug.Log ("ShowAds: StartApp asked for an ad");
	}
	public static void ShowHeyzapp(){
		Debug.Log ("ShowAds: Heyzap asked for an ad");
	}
}
