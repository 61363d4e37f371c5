// Stand-ins for outside assets that the scripts use (not this project's code): the road tool's
// namespace, the car camera and the ad wrapper. Each holds only what the scripts call.
using UnityEngine;

namespace EasyRoads3Dv3
{
	// Stand-in: the road tool is only named in a using line.
	static class RoadTool { }
}

/// <summary>Stand-in for the car camera asset: the scripts set its distance and height.</summary>
public class RCCCarCamera : MonoBehaviour
{
	public float distance = 6f;
	public float height = 2f;
}

/// <summary>
/// Stand-in for the ad wrapper, with no network: a request loads one interstitial, a show
/// displays it once if one is loaded.
/// </summary>
public class GoogleMobileAdsScript
{
	public static readonly GoogleMobileAdsScript Instance = new GoogleMobileAdsScript ();

	bool loaded;
	// Stand-in's own: how many interstitials were shown.
	public int shown;

	public void RequestInterstitial ()
	{
		loaded = true;
	}

	public void ShowInterstitial ()
	{
		if (loaded)
			shown++;
		loaded = false;
	}
}
