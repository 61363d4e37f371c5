// The example: plays Unity's part for the game's scripts. It stores the Key=value arguments in
// PlayerPrefs, loads a scene built in code (Scenes), runs frames through the stand-in, plays the
// player's part and prints what a player would see.
//   dotnet run --project example -- [Menu|Checkpoint|Desert] [timeout|water|quit] [Key=value ...]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The scene defaults to Menu and the play to "drive". Any argument that is neither Key=value nor a
// scene name becomes the play, so the last such argument wins.
string scene = "Menu", play = "drive";
foreach (string arg in args)
{
	// Splitting into at most two parts keeps a value whole even if it holds '=': "Name=a=b" gives
	// key "Name" and value "a=b".
	string[] pair = arg.Split ('=', 2);
	// Whole numbers are saved with SetInt, so GetInt reads them back. Anything else, such as
	// "1.5", is saved as a string, and GetFloat on that key still returns its default because the
	// saved object is not a float.
	if (pair.Length == 2 && int.TryParse (pair[1], out int number))
		PlayerPrefs.SetInt (pair[0], number);
	else if (pair.Length == 2)
		PlayerPrefs.SetString (pair[0], pair[1]);
	else if (Scenes.names.Contains (arg))
		scene = arg;
	else
		play = arg;
}
// Menu returns the scene the menu chose to load, or null. Level always returns null, so a run is
// the menu and at most one level.
while (scene != null)
{
	Console.WriteLine ($"== scene {scene}");
	Scenes.Load (scene);
	scene = scene == "Menu" ? Player.Menu (play) : Player.Level (play);
}

static class Player
{
	/// <summary>
	/// The last line printed, shared by Menu and Level, so a status that repeats frame after frame
	/// is printed only once.
	/// </summary>
	static string said = "";

	static void Say (string what)
	{
		if (what != said)
			Console.WriteLine ("  " + what);
		said = what;
	}

	/// <summary>
	/// Names of only the active objects, joined by spaces; this is an empty string when none is
	/// active.
	/// </summary>
	static string Shown (GameObject[] objects) => string.Join (" ", objects.Where (o => o.activeSelf).Select (o => o.name));

	// Presses, in turn, the buttons a player would; returns the scene that the menu then loads.
	public static string Menu (string play)
	{
		MenuManagerrrr menu = Object.FindObjectOfType<MenuManagerrrr> ();
		// One frame runs before the first readout, so the printed coins, quality and volume are
		// the values after the menu's scripts have had a frame.
		Host.Frame ();
		Say ($"menu: coins {menu.coins.text}, quality {QualitySettings.GetQualityLevel ()}, music volume {menu.MusicMain.volume}");
		if (play == "quit")
		{
			// The key counts as down only for the next frame. Returning null afterwards ends the
			// scene loop.
			Input.PressKey (KeyCode.Escape);
			Host.Frame ();
			Say ($"Escape: quitting {Application.quitting}");
			return null;
		}
		menu.Play ();
		Say ($"Play: guns shown {Shown (menu.guns)}");
		// Scenes.Menu names the weapon buttons "1", "2" and "3". Child throws if a name is
		// missing.
		GameObject first = Scenes.Child (menu.weaponsPanel, "1"), second = Scenes.Child (menu.weaponsPanel, "2");
		menu.thisWeapon (first);
		menu.NextWeapon (second);
		// Weapon 2 is built with a price of 500 × 1 = 500.
		Say ($"next weapon: guns shown {Shown (menu.guns)}, price {Scenes.Child (Scenes.Child (second, "GunPrice"), "Price").GetComponent<Text> ().text}");
		// This first attempt comes before any bonus, so the low-balance text shows whether the
		// starting coins covered the price.
		menu.BuyWeapon (Scenes.Child (second, "Buy"));
		Say ($"buy: low balance shown {menu.UnsuffiecentBalance.gameObject.activeSelf}, coins {menu.coins.text}");
		menu.BonusButton ();
		menu.RewardedVideo ();
		Say ($"bonus, rewarded video: coins {menu.coins.text}");
		menu.CloseBonusPanel ();
		// The same purchase is tried again after the bonus and the rewarded video have changed the
		// coins.
		menu.BuyWeapon (Scenes.Child (second, "Buy"));
		Say ($"buy: bought {menu.PurchaseSuccesfully.gameObject.activeSelf}, coins {menu.coins.text}, weapon 2 {PlayerPrefs.GetString ("2")}");
		menu.SelectWeapon (Scenes.Child (second, "Select"));
		Say ($"select: Gun {PlayerPrefs.GetInt ("Gun")}, level selection shown {menu.levelSelectionPanel.activeSelf}");
		menu.Settings ();
		// The toggle is switched on before its handler is called, as a click would do.
		menu.Fantastic_Toogle.isOn = true;
		menu.Fantastic (true);
		menu.Music.value = 0.8f;
		Host.Frame ();
		menu.CloseSettings ();
		menu.CloseSettingPanel ();
		Say ($"settings: quality {PlayerPrefs.GetString ("Quality")} = {QualitySettings.GetQualityLevel ()}, saved volume {PlayerPrefs.GetFloat ("Volume")}");
		// Each link's method name labels the printout. openedURL keeps the last URL opened, so a
		// handler that opens nothing prints the previous one.
		foreach (Action link in new Action[] { menu.RateUs, menu.MoreGames, menu.militaryAdd })
		{
			link ();
			Say ($"{link.Method.Name}: opens {Application.openedURL}");
		}
		// The garage is turned, then 120 frames run before the yaw of both showroom objects is
		// printed, rounded to whole degrees.
		Object.FindObjectOfType<GaradgeRotation> ().NextVehicle (30f);
		for (int f = 0; f < 120; f++)
			Host.Frame ();
		Say ($"showroom: garage yaw {Object.FindObjectOfType<GaradgeRotation> ().transform.eulerAngles.y:0}, jeep yaw {Object.FindObjectOfType<JeepRotation> ().transform.eulerAngles.y:0}");
		GameObject[] buttons = Scenes.Children (menu.levelSelectionPanel);
		// For each row, this counts the buttons whose names start with the row name and whose
		// Button is enabled. There are up to 15 Circle and Checkpoint buttons and 12 Desert
		// buttons.
		Say ("level buttons open: " + string.Join (", ", new[] { "Circle", "Checkpoint", "Desert" }.Select (row => $"{row} {buttons.Count (b => b.name.StartsWith (row) && b.GetComponent<Button> ().enabled)}")));
		menu.PlayLevel (1);
		// This waits up to 2000 frames for the menu to call LoadLevel. If it never does,
		// levelToLoad stays null and the program ends.
		for (int f = 0; f < 2000 && Application.levelToLoad == null; f++)
		{
			Host.Frame ();
			Say ($"loading {menu.LoadingPanel.GetComponent<Loadiing> ().loading.value:0.0}, interstitials shown {GoogleMobileAdsScript.Instance.shown}");
		}
		Say ($"loads {Application.levelToLoad}");
		return Application.levelToLoad;
	}

	// Holds the throttle and drives through each active checkpoint or ring until the level ends;
	// "timeout" lets the clock run out, "water" drives into the water.
	public static string Level (string play)
	{
		GUIManager gui = Object.FindObjectOfType<GUIManager> ();
		Host.Frame ();
		car drive = Object.FindObjectOfType<car> ();
		// The jeep's first child is the "Body" collider tagged Player that Scenes.Jeep makes. It
		// is the collider passed in trigger messages.
		Collider body = drive.transform.GetChild (0).GetComponent<Collider> ();
		RCCCarCamera camera = Camera.main.GetComponent<RCCCarCamera> ();
		// Only the Desert scene has a "Coins" object, so this is null in Checkpoint.
		Text coins = GameObject.Find ("Coins")?.GetComponent<Text> ();
		Console.WriteLine ($"  light {GameObject.Find ("Directional Light").GetComponent<Light> ().intensity}, skybox {RenderSettings.skybox.name}, headlight button {GameObject.Find ("HeadLightButton") != null}");
		Console.WriteLine ($"  {drive.name} at {drive.transform.position}, camera distance {camera.distance} height {camera.height}");
		// The "timeout" play holds no throttle, so the car stays put while the clock runs.
		Input.SetAxis ("Vertical", play == "timeout" ? 0f : 1f);
		Image clock = GameObject.Find ("Clock")?.GetComponent<Image> ();
		GameObject entered = null;
		// This runs at most 30 × 200 = 6000 frames, stopping as soon as any end panel is active.
		for (int f = 0; f < 30 * 200 && !(gui.levelCompletePanel.activeSelf || gui.timeOverPanel.activeSelf || gui.gameOverPanel.activeSelf); f++)
		{
			// The cast lets ?? choose between two unrelated types. The Checkpoint scene holds
			// Target scripts and the Desert scene holds RingTarget scripts.
			Component point = (Component)Object.FindObjectOfType<Target> () ?? Object.FindObjectOfType<RingTarget> ();
			GameObject goal = play == "water" ? GameObject.Find ("WaterTile1") : point?.gameObject;
			// In Desert, "water" finds no WaterTile1, so after 150 frames without a goal the drive
			// gives up.
			if (goal == null && f > 150)
				break;
			// With no goal the car heads one unit along +z, straight ahead. Height differences are
			// dropped so the car stays on the ground.
			Vector3 way = (goal == null ? drive.transform.position + Vector3.forward : goal.transform.position) - drive.transform.position;
			way.y = 0f;
			// The rear wheel's torque divided by the car's full torque equals the held axis. At
			// full throttle and a deltaTime of 0.02, a frame moves 20 × 0.02 = 0.4 units. The step
			// is 0 before car.Update first sets the torque, and once control is taken away.
			float step = drive.rearWheels[0].motorTorque / drive.motorTorque * 20f * Time.deltaTime;
			foreach (WheelCollider wheel in drive.rearWheels.Concat (drive.frontWheels))
				wheel.rpm = step > 0f ? 600f : 0f;
			// The car moves by one step toward the goal, or lands exactly on it when closer than a
			// step, so it never overshoots.
			drive.transform.position = drive.transform.position + (way.magnitude > step ? way * (step / way.magnitude) : way);
			// A goal counts when within 1.5 units, and only once, through entered. Enter and exit
			// are sent one frame apart, as a car passing through would.
			if (goal != null && goal != entered && (goal.transform.position - drive.transform.position).magnitude < 1.5f)
			{
				entered = goal;
				Host.Send (goal, "OnTriggerEnter", body);
				Host.Frame ();
				Host.Send (goal, "OnTriggerExit", body);
				Console.WriteLine ($"  through {goal.transform.parent?.name}/{goal.name} at {drive.transform.position}: counter {GameObject.Find ("CheckPoints")?.GetComponent<Text> ().text}" + (coins == null ? "" : $", coins {coins.text}"));
			}
			// The car camera's part: it follows behind the jeep while the player drives.
			if (drive.controlled)
				camera.transform.position = drive.transform.position + new Vector3 (0f, camera.height, -camera.distance);
			Host.Frame ();
			Say ((clock == null ? "" : $"clock {clock.fillAmount:0.0}, ") + $"controlled {drive.controlled}, dust {drive.rearWheels[0].GetComponent<WheelSmoke> ().dustSmoke.enableEmission}");
		}
		// Sixty more frames let delayed results appear, such as the game-over panel, which
		// GUIManager shows after a WaitForSeconds.
		for (int f = 0; f < 60; f++)
			Host.Frame ();
		Console.WriteLine ($"  end: level complete {gui.levelCompletePanel.activeSelf}, time over {gui.timeOverPanel.activeSelf}, game over {gui.gameOverPanel.activeSelf}, fireworks {GameObject.FindGameObjectWithTag ("FireWork").GetComponent<ParticleSystem> ().enableEmission}");
		// The default of 1 is what a key never saved reads as.
		Console.WriteLine ($"  camera at {Camera.main.transform.position}; opened: checkpoint {PlayerPrefs.GetInt ("CheckpointLevelCompleted", 1)}, desert {PlayerPrefs.GetInt ("JeepDesertLevelCompleted", 1)}");
		return null;
	}
}
