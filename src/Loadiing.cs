/*
 * Eases the slider toward 1 each frame and loads loadScene once it passes 0.98. One interstitial
 * ad is shown when it passes 0.55.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loadiing : MonoBehaviour {

	#region Public Variables

	public Slider loading;

	public bool once;

	public static string loadScene;

	#endregion

	void Start () {
		once = false;
		GoogleMobileAdsScript.Instance.RequestInterstitial ();
	}
	
	void Update () {
		if (loading.value < 0.98f) {
			// Each frame closes 0.5 × deltaTime of the remaining gap, so the bar slows as it nears
			// full.
			loading.value = Mathf.Lerp (loading.value, 1f, 0.5f*Time.deltaTime);
		}
		else {
			Application.LoadLevel (loadScene);
		}

		if (loading.value > 0.55f && !once) {
			GoogleMobileAdsScript.Instance.ShowInterstitial ();
			GoogleMobileAdsScript.Instance.RequestInterstitial ();
			
			once = true;
		}
	}
}
