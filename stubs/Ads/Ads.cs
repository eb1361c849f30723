// Stand-in for the ad services (banner, interstitial and video ads): each call prints the ad
// asked for. No ad is shown.
using UnityEngine;

public class AdsController
{
	public static AdsController instance = new AdsController ();

	public void ShowBannerTC ()
	{
		Debug.Log ("ad: banner top centre");
	}

	public void ShowBannerBR ()
	{
		Debug.Log ("ad: banner bottom right");
	}

	public void ShowIntertestial ()
	{
		Debug.Log ("ad: interstitial");
	}
}

public class AdmobScript
{
	public static AdmobScript instance = new AdmobScript ();

	public void HideBannerView ()
	{
		Debug.Log ("ad: hide banner");
	}
}

public class UnityAdsHelper
{
	public static UnityAdsHelper instance = new UnityAdsHelper ();

	public void ShowAd ()
	{
		Debug.Log ("ad: video");
	}
}
