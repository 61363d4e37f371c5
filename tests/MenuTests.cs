/*
 * Loads the Menu scene with saved prefs and runs one frame. It then calls MenuManagerrrr's button
 * handlers and checks panels, prefs, quality and the ad counter.
 * GoogleMobileAdsScript.Instance.shown is read before and after a step to count interstitials.
 * Statics such as Advertisement.ready and Application.quitting live on between tests, which run
 * one at a time, so tests reset them by hand.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests
{
	static MenuManagerrrr Load (params (string, object)[] prefs)
	{
		Play.Load ("Menu", prefs);
		Play.Frames (1);
		return Object.FindObjectOfType<MenuManagerrrr> ();
	}

	[Fact]
	public void ShowroomEasesTowardTheTargetYawAndTheJeepSpins ()
	{
		Load ();
		GaradgeRotation garage = Object.FindObjectOfType<GaradgeRotation> ();
		// NextVehicle(40) then PrevVehicle(10) leave rotationValue at -30. The yaw settles at its
		// negation wrapped into 0 to 360, so 30; after PrevVehicle(60) brings it to 30, the yaw
		// settles at 330.
		garage.NextVehicle (40f);
		garage.PrevVehicle (10f);
		Assert.Equal (-30f, garage.rotationValue);
		Play.Frames (400);
		Assert.Equal (30f, garage.transform.eulerAngles.y, 1);
		garage.PrevVehicle (60f);
		Play.Frames (400);
		Assert.Equal (330f, garage.transform.eulerAngles.y, 1);
		// The jeep turns 0.6 degrees a frame over 801 frames (1 at load, then 400 and 400): 480.6
		// wraps to 120.6.
		Assert.Equal (0.6f * 801 % 360f, Object.FindObjectOfType<JeepRotation> ().transform.eulerAngles.y, 1);
	}

	[Fact]
	public void LevelButtonsUpToTheCompletedLevelAreOpen ()
	{
		MenuManagerrrr menu = Load (("CircleLevelCompleted", 2), ("CheckpointLevelCompleted", 5), ("JeepDesertLevelCompleted", 3));
		menu.levelSelectionPanel.SetActive (true);
		Play.Frames (2);
		// A completed value of N opens buttons 1 to N, so row + N is open and row + (N + 1) is
		// locked. Desert buttons show this by sprite name instead.
		foreach ((string row, int open) in new[] { ("Circle", 2), ("Checkpoint", 5) })
		{
			Assert.True (Play.Find<Button> (row + open).enabled);
			Assert.True (Scenes.Child (GameObject.Find (row + open), "Unlocked").activeSelf);
			Assert.False (Play.Find<Button> (row + (open + 1)).enabled);
			Assert.False (Scenes.Child (GameObject.Find (row + (open + 1)), "Unlocked").activeSelf);
		}
		Assert.True (Play.Find<Button> ("Desert3").enabled);
		Assert.Equal ("Unlocked", Play.Find<Button> ("Desert3").image.sprite.name);
		Assert.False (Play.Find<Button> ("Desert4").enabled);
		Assert.Equal ("Locked", Play.Find<Button> ("Desert4").image.sprite.name);
	}

	[Fact]
	public void PlayingALevelSavesItAndLoadsTheDesertAfterOneInterstitial ()
	{
		MenuManagerrrr menu = Load ();
		int shown = GoogleMobileAdsScript.Instance.shown;
		menu.PlayLevel (4);
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
		Assert.True (menu.LoadingPanel.activeSelf);
		Slider bar = menu.LoadingPanel.GetComponent<Loadiing> ().loading;
		Play.Frames (1);
		Assert.Equal (shown, GoogleMobileAdsScript.Instance.shown);
		// No interstitial on the first frame; one has been shown by the time the bar passes 0.55.
		while (bar.value <= 0.55f)
			Play.Frames (1);
		Assert.Equal (shown + 1, GoogleMobileAdsScript.Instance.shown);
		while (bar.value < 0.98f)
			Play.Frames (1);
		// The scene is asked for one frame after the bar reaches 0.98, with no second
		// interstitial.
		Assert.Null (Application.levelToLoad);
		Play.Frames (1);
		Assert.Equal ("Desert", Application.levelToLoad);
		Assert.Equal (shown + 1, GoogleMobileAdsScript.Instance.shown);
	}

	[Fact]
	public void SavedQualityIsRestoredAndATurnedOnToggleSavesItsLevel ()
	{
		// Saved names map to toggles and levels as they stand: Beautiful is level 4, while Ultra
		// turns on Good_Toogle at level 3.
		MenuManagerrrr menu = Load (("Quality", "Beautiful"), ("Volume", 0.3f));
		Assert.True (menu.Beautiful_Toogle.isOn);
		Assert.Equal (4, QualitySettings.GetQualityLevel ());
		Assert.Equal (0.3f, menu.Music.value);

		menu = Load (("Quality", "Ultra"));
		Assert.True (menu.Good_Toogle.isOn);
		Assert.Equal (3, QualitySettings.GetQualityLevel ());

		menu.Settings ();
		// Turning the toggle off changes nothing; only turning it on saves Fastest and sets level
		// 0.
		menu.fastet (false);
		Assert.Equal (3, QualitySettings.GetQualityLevel ());
		menu.fastet (true);
		Assert.Equal ("Fastest", PlayerPrefs.GetString ("Quality"));
		Assert.Equal (0, QualitySettings.GetQualityLevel ());
		menu.Music.value = 0.8f;
		Play.Frames (1);
		Assert.Equal (0.8f, menu.MusicMain.volume);
		menu.CloseSettings ();
		Assert.True (menu.settingsPanel.GetComponent<Animator> ().GetBool ("PauseMenuOff"));
		menu.CloseSettingPanel ();
		// The slider moves the music within a frame, and CloseSettingPanel saves the slider's
		// value as Volume.
		Assert.Equal (0.8f, PlayerPrefs.GetFloat ("Volume"));
		Assert.False (menu.settingsPanel.activeSelf);
	}

	[Fact]
	public void ShopSellsOnlyWithEnoughCoinsAndSelectOpensLevels ()
	{
		MenuManagerrrr menu = Load (("Coins", 700));
		menu.Play ();
		Assert.True (menu.guns[0].activeSelf);
		GameObject first = Scenes.Child (menu.weaponsPanel, "1"), third = Scenes.Child (menu.weaponsPanel, "3");
		menu.thisWeapon (first);
		// thisWeapon then NextWeapon switch the shown gun from guns[0] to guns[2].
		menu.NextWeapon (third);
		Assert.True (menu.guns[2].activeSelf && !menu.guns[0].activeSelf);

		// At 700 coins the third gun cannot be bought: the warning shows and neither the coins nor
		// its key change. At 1000 it leaves 0, so it costs 1000, and it is stored as the string
		// Unlocked under the button's name.
		menu.BuyWeapon (Scenes.Child (third, "Buy"));
		Assert.True (menu.UnsuffiecentBalance.gameObject.activeSelf);
		Assert.Equal (700, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal ("", PlayerPrefs.GetString ("3"));

		PlayerPrefs.SetInt ("Coins", 1000);
		menu.BuyWeapon (Scenes.Child (third, "Buy"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal ("0", menu.coins.text);
		Assert.Equal ("Unlocked", PlayerPrefs.GetString ("3"));
		Assert.True (Scenes.Child (third, "Select").GetComponent<Image> ().enabled);
		Assert.False (Scenes.Child (third, "GunPrice").activeSelf);

		menu.DeactivateMenu (menu.weaponsPanel);
		Assert.False (menu.guns[2].activeSelf || menu.weaponsPanel.activeSelf);
		menu.ActivateMenu (menu.weaponsPanel);
		Assert.True (menu.guns[2].activeSelf);
		menu.SelectWeapon (Scenes.Child (third, "Select"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Gun"));
		Assert.True (menu.levelSelectionPanel.activeSelf);
		Assert.False (menu.weaponsPanel.activeSelf || menu.guns[2].activeSelf);
	}

	[Fact]
	public void RewardedAdPaysAndWithNoAdTheTextBlinksOncePerOpening ()
	{
		MenuManagerrrr menu = Load (("Coins", 250));
		menu.BonusButton ();
		Assert.True (menu.BonusPanel.activeSelf);
		Assert.False (menu.GunsParents.activeSelf);
		menu.RewardedVideo ();
		// A rewarded video adds 1000: 250 becomes 1250.
		Assert.Equal ("1250", menu.coins.text);

		Advertisement.ready = false;
		try
		{
			// With no ad ready the notice shows and is gone within 31 frames. A second press in
			// the same opening is still off after 150 frames, while reopening the panel lets it
			// show again.
			menu.RewardedVideo ();
			Assert.True (menu.notAvailableTxt.activeSelf);
			Play.Frames (31);
			Assert.False (menu.notAvailableTxt.activeSelf);
			menu.RewardedVideo ();
			Play.Frames (150);
			Assert.False (menu.notAvailableTxt.activeSelf);

			menu.CloseBonusPanel ();
			menu.BonusButton ();
			menu.RewardedVideo ();
			Assert.True (menu.notAvailableTxt.activeSelf);
			Assert.Equal (1250, PlayerPrefs.GetInt ("Coins"));
		}
		finally
		{
			// Advertisement.ready is static, so it is restored even if an assertion fails.
			Advertisement.ready = true;
		}
	}

	[Fact]
	public void LinksOpenTheirStorePagesAndQuitOrEscapeQuit ()
	{
		MenuManagerrrr menu = Load ();
		menu.RateUs ();
		Assert.Contains ("offroad", Application.openedURL);
		menu.MoreGames ();
		Assert.Contains ("developer", Application.openedURL);
		menu.militaryAdd ();
		Assert.Contains ("military", Application.openedURL);

		// quitting is cleared before each way out so each assertion proves its own path: Escape on
		// the next frame, then Quit.
		Application.quitting = false;
		Input.PressKey (KeyCode.Escape);
		Play.Frames (1);
		Assert.True (Application.quitting);
		Application.quitting = false;
		menu.Quit ();
		Assert.True (Application.quitting);
	}
}
