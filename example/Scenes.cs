// The host's part: builds in code the objects that each scene file of the game would hold, named
// and tagged as the scripts look them up. Art is a blank placeholder.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Program uses these names to tell scene arguments from the play.
	/// </summary>
	public static readonly string[] names = { "Menu", "Checkpoint", "Desert" };

	public static void Load (string scene)
	{
		// Any name other than Menu or Checkpoint builds the Desert scene.
		Host.Load (scene == "Menu" ? Menu : scene == "Checkpoint" ? Checkpoint : (Action)Desert);
	}

	/// <summary>
	/// Children come back in the order they were parented.
	/// </summary>
	public static GameObject[] Children (GameObject parent) =>
		Enumerable.Range (0, parent.transform.childCount).Select (i => parent.transform.GetChild (i).gameObject).ToArray ();

	/// <summary>
	/// First throws if no child has the name. With duplicate names, the earliest child is returned.
	/// </summary>
	public static GameObject Child (GameObject parent, string name) => Children (parent).First (c => c.name == name);

	/// <summary>
	/// Setting the parent keeps the new object's world position at the origin, so callers place it
	/// afterwards with position or localPosition.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject made = new GameObject (name) { tag = tag };
		made.transform.parent = parent?.transform;
		made.SetActive (active);
		return made;
	}

	static T Make<T> (string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make (name, parent, active).AddComponent<T> ();
	}

	// What both level scenes hold, with their "GameManager"; the clock gets the scene's own timer.
	static TManager Stage<TGui, TManager> (int levels, out GameObject clock) where TGui : GUIManager, new() where TManager : MonoBehaviour, new()
	{
		// The objects shared by both managers are gathered here, then copied onto the manager by
		// field name at the end.
		Stage stage = new Stage ();
		stage.directionalLight = Make<Light> ("Directional Light").gameObject;
		stage.headLightButton = Make ("HeadLightButton");
		stage.daySkybox = new Material { name = "DaySkybox" };
		stage.nightSkybox = new Material { name = "NightSkybox" };
		// The ground is a 10000 × 1 × 10000 box centred 0.5 below zero, so its top face is at y =
		// 0, where downward wheel rays land.
		Collider ground = Make<Collider> ("Ground");
		ground.tag = "terrain";
		ground.center = new Vector3 (0f, -0.5f, 0f);
		ground.size = new Vector3 (10000f, 1f, 10000f);
		// The MainCamera tag, on an enabled Camera, is what Camera.main looks for.
		GameObject camera = Make ("Main Camera", null, true, "MainCamera");
		camera.transform.position = new Vector3 (0f, 3f, -8f);
		camera.AddComponent<Camera> ();
		stage.target = camera.AddComponent<RCCCarCamera> ();
		// The circling camera starts disabled, so during a drive only the follow position applies.
		camera.AddComponent<CameraRotation> ().enabled = false;
		Make<ParticleSystem> ("Flash");
		ParticleSystem fireWorks = Make<ParticleSystem> ("FireWorks");
		// Program finds the fireworks by this tag. Emission starts off.
		fireWorks.tag = "FireWork";
		fireWorks.enableEmission = false;
		TGui gui = Make<TGui> ("GUI_Manager");
		// All three end panels start inactive; Program's drive loop stops when one becomes active.
		gui.levelCompletePanel = Make ("LevelCompletePanel", null, false);
		gui.timeOverPanel = Make ("TimeOverPanel", null, false);
		gui.gameOverPanel = Make ("GameOverPanel", null, false);
		stage.timer = Make ("TimerPanel");
		stage.timer.AddComponent<Animator> ().enabled = false;
		// The clock is handed back so each scene adds its own timer script to it.
		clock = Make ("Clock", stage.timer);
		clock.AddComponent<Image> ();
		stage.chkPoint = Make ("CheckPointPanel");
		stage.checkPoints = Make<Text> ("CheckPoints", stage.chkPoint);
		stage.jeep = new GameObject[3];
		for (int j = 0; j < stage.jeep.Length; j++)
			stage.jeep[j] = Jeep (j);
		// Spawn point l sits at x = 200 × l, the same x as level l's course built by Course.
		stage.spawnPoint = new GameObject[levels];
		for (int l = 0; l < levels; l++)
		{
			stage.spawnPoint[l] = Make ("SpawnPoint" + (l + 1), null, false);
			stage.spawnPoint[l].transform.position = new Vector3 (200f * l, 0f, 0f);
		}
		TManager manager = Make<TManager> ("GameManager");
		// The scene file sets the manager's fields of these names.
		foreach (FieldInfo field in typeof (Stage).GetFields ())
			typeof (TManager).GetField (field.Name).SetValue (manager, field.GetValue (stage));
		return manager;
	}

	static GameObject Jeep (int j)
	{
		// Each jeep starts inactive at (-20, 0, -20), tagged PlayerCar.
		GameObject jeep = Make ("Jeep" + (j + 1), null, false, "PlayerCar");
		jeep.transform.position = new Vector3 (-20f, 0f, -20f);
		RCCCarCameraConfig config = jeep.AddComponent<RCCCarCameraConfig> ();
		// The camera settings grow with the index: Jeep1 gets distance 8 and height 3, Jeep3 gets
		// 10 and 5.
		config.distance = 8f + j;
		config.height = 3f + j;
		Collider body = Make<Collider> ("Body", jeep);
		body.tag = "Player";
		// The body box is 2 wide, 1 high and 4 long, raised 1.2 above the jeep's origin.
		body.transform.localPosition = new Vector3 (0f, 1.2f, 0f);
		body.size = new Vector3 (2f, 1f, 4f);
		WheelCollider[] wheels = new WheelCollider[4];
		for (int w = 0; w < wheels.Length; w++)
		{
			WheelCollider wc = wheels[w] = Make<WheelCollider> ("WheelCollider" + (w + 1), jeep);
			// Wheels 0 and 1 sit at z = 1.3 (front) and wheels 2 and 3 at z = -1.3 (rear). Even
			// indices take x = -0.9 and odd ones x = 0.9, which is why [..2] is the front pair.
			wc.transform.localPosition = new Vector3 (w % 2 == 0 ? -0.9f : 0.9f, 0.5f, w < 2 ? 1.3f : -1.3f);
			// Each wheel collider gets its own WheelSmoke with a "Dust" child; Program reads the
			// first rear wheel's dust.
			wc.gameObject.AddComponent<WheelSmoke> ().dustSmoke = Make<ParticleSystem> ("Dust", wc.gameObject);
			Make<Wheel> ("Wheel" + (w + 1), jeep).wheelC = wc;
			Make<wheelsuspension> ("Suspension" + (w + 1), jeep).wc = wc;
		}
		car drive = jeep.AddComponent<car> ();
		drive.frontWheels = wheels[..2];
		drive.rearWheels = wheels[2..];
		return jeep;
	}

	// Levels of a few checkpoints or rings each, in a row ahead of the level's spawn point; only
	// the first point of a level starts on.
	static GameObject[] Course (string name, int levels, int points, Action<GameObject, GameObject, bool> script)
	{
		GameObject[] course = new GameObject[levels];
		for (int l = 0; l < levels; l++)
		{
			course[l] = Make (name + (l + 1), null, false);
			GameObject[] point = new GameObject[points];
			for (int k = 0; k < points; k++)
			{
				point[k] = Make ("Point" + (k + 1), course[l], k == 0);
				// Level l's point k sits at (200l, 0, 40(k+1)). For example, the third point of
				// the second level is at (200, 0, 120), straight ahead along +z from that level's
				// spawn point.
				point[k].transform.position = new Vector3 (200f * l, 0f, 40f * (k + 1));
				// Each point is a trigger box 10 wide, 6 high and 2 deep, so a car within it in z
				// passes through.
				point[k].AddComponent<Collider> ().size = new Vector3 (10f, 6f, 2f);
			}
			for (int k = 0; k < points; k++)
				script (point[k], k + 1 < points ? point[k + 1] : null, k + 1 == points);
		}
		return course;
	}

	static void Checkpoint ()
	{
		GameManager manager = Stage<GUIManager, GameManager> (15, out GameObject clock);
		// There are 15 timer values to match the 15 levels built: five of 20, five of 18 and five
		// of 16.
		clock.AddComponent<Timer> ().timerValue = new float[] { 20f, 20f, 20f, 20f, 20f, 18f, 18f, 18f, 18f, 18f, 16f, 16f, 16f, 16f, 16f };
		manager.level = Course ("Level", 15, 3, (point, next, last) =>
		{
			Target target = point.AddComponent<Target> ();
			target.nextPoint = next;
			target.finalPoint = last;
		});
		manager.waterTile1 = Make ("WaterTile1");
		// The water's 40 × 1 × 40 box is centred at y = -0.5, so its top is level with the ground
		// at y = 0. It is reached by driving toward -x.
		manager.waterTile1.transform.position = new Vector3 (-60f, -0.5f, 0f);
		manager.waterTile1.AddComponent<MeshRenderer> ();
		manager.waterTile1.AddComponent<WaterCollision> ();
		manager.waterTile1.AddComponent<Collider> ().size = new Vector3 (40f, 1f, 40f);
		manager.waterTile2 = Make ("WaterTile2");
		manager.waterTile2.AddComponent<MeshRenderer> ();
	}

	static void Desert ()
	{
		GameManager2 manager = Stage<GUIManager2, GameManager2> (12, out GameObject clock);
		clock.AddComponent<Timer2> ().timerValue = new float[] { 25f, 25f, 25f, 25f, 22f, 22f, 22f, 22f, 20f, 20f, 20f, 20f };
		// A single Coins text is shared by every ring target and is also found by name in Program.
		manager.coins = Make<Text> ("Coins");
		Action<GameObject, GameObject, bool> ring = (point, next, last) =>
		{
			RingTarget target = point.AddComponent<RingTarget> ();
			target.nextPoint = next;
			target.finalPoint = last;
			target.coinsText = manager.coins;
		};
		manager.level = Course ("RingLevel", 12, 3, ring);
		// Both courses use RingTarget. Ring levels have 3 points and checkpoint levels 4, with 12
		// of each.
		manager.CheckPointLevel = Course ("CheckPointLevel", 12, 4, ring);
	}

	static void Menu ()
	{
		Make<AudioSource> ("Directional Light");
		MenuManagerrrr menu = Make<MenuManagerrrr> ("MenuManager");
		menu.mainMenuPanel = Make ("MainMenu");
		menu.weaponsPanel = Make ("Weapons", null, false);
		menu.levelSelectionPanel = Make ("LevelSelection", null, false);
		menu.settingsPanel = Make ("Settings", null, false);
		menu.settingsPanel.AddComponent<Animator> ();
		menu.BonusPanel = Make ("Bonus", null, false);
		menu.BonusPanel.AddComponent<Animator> ();
		menu.notAvailableTxt = Make ("NotAvailable", menu.BonusPanel, false);
		menu.LoadingPanel = Make ("Loading", null, false);
		Loadiing loading = menu.LoadingPanel.AddComponent<Loadiing> ();
		loading.loading = Make<Slider> ("LoadingBar", menu.LoadingPanel);
		menu.coins = Make<Text> ("Coins");
		menu.UnsuffiecentBalance = Make<Text> ("LowBalance", null, false);
		menu.PurchaseSuccesfully = Make<Text> ("PurchaseSuccessful", null, false);
		menu.GunsParents = Make ("Guns");
		menu.guns = new GameObject[3];
		for (int g = 0; g < menu.guns.Length; g++)
		{
			menu.guns[g] = Make ("Gun" + (g + 1), menu.GunsParents, false);
			// A weapon's button: its price and buy button until bought, and its select button.
			GameObject weapon = Make ((g + 1).ToString (), menu.weaponsPanel, g == 0);
			Make<Image> ("Select", weapon).enabled = g == 0;
			if (g > 0)
			{
				// Weapon 2 costs 500 and weapon 3 costs 1000. Weapon 1 has no price or Buy button.
				Make<Text> ("Price", Make ("GunPrice", weapon)).text = (500 * g).ToString ();
				Make ("Buy", weapon);
			}
		}
		menu.selectbutton = Make<Button> ("SelectButton");
		menu.Music = Make<Slider> ("MusicSlider", menu.settingsPanel);
		menu.MusicMain = Make<AudioSource> ("Music");
		menu.Fasest_Toogle = Make<Toggle> ("Fastest", menu.settingsPanel);
		menu.Fast_Toogle = Make<Toggle> ("Fast", menu.settingsPanel);
		menu.Good_Toogle = Make<Toggle> ("Good", menu.settingsPanel);
		menu.Beautiful_Toogle = Make<Toggle> ("Beautiful", menu.settingsPanel);
		menu.Fantastic_Toogle = Make<Toggle> ("Fantastic", menu.settingsPanel);
		// Level buttons: child 0 is the lock icon, child 1 the unlocked look.
		for (int l = 1; l <= 15; l++)
		{
			GameObject circle = Make ("Circle" + l, menu.levelSelectionPanel);
			circle.AddComponent<Button> ();
			circle.AddComponent<LevelIconController> ().level = l;
			GameObject checkpoint = Make ("Checkpoint" + l, menu.levelSelectionPanel);
			checkpoint.AddComponent<Button> ();
			checkpoint.AddComponent<LevelIconController1> ().level = l;
			foreach (GameObject button in new[] { circle, checkpoint })
			{
				Make ("Lock", button);
				Make ("Unlocked", button);
			}
			// Desert rows stop at 12, matching the 12 desert levels. Circle and Checkpoint rows go
			// to 15.
			if (l > 12)
				continue;
			GameObject desert = Make ("Desert" + l, menu.levelSelectionPanel);
			desert.AddComponent<Image> ();
			desert.AddComponent<Button> ();
			LevelIconController2 icon = desert.AddComponent<LevelIconController2> ();
			icon.level = l;
			icon.lockImage = new Sprite { name = "Locked" };
			icon.unLockImage = new Sprite { name = "Unlocked" };
		}
		Make<GaradgeRotation> ("Garage");
		Make<JeepRotation> ("ShowroomJeep");
	}
}

/// <summary>
/// Each field here must also exist on GameManager and GameManager2, because Stage copies every
/// field by name.
/// </summary>
public class Stage
{
	public GameObject directionalLight, headLightButton, timer, chkPoint;
	public GameObject[] jeep, spawnPoint;
	public Material daySkybox, nightSkybox;
	public RCCCarCamera target;
	public Text checkPoints;
}
