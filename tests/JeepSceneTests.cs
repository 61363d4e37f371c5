/*
 * Loads the Checkpoint scene with prefs for light, free mode, starting level and jeep, then checks
 * GameManager, GUIManager, the car and the camera scripts. Tests that call Play.Load directly run
 * no frame, so they see only what loading sets up. Timed loads a timed level and runs one frame so
 * Start has run. Frames are 1/30 s, so 30 frames make a second of play.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class JeepSceneTests
{
	[Fact]
	public void NightTimedLevelPlacesTheChosenJeepAndCountsTheLevelsCheckpoints ()
	{
		// DirectionalLight Off is the night setting: dim light, night skybox, the first water tile
		// hidden and a headlight button. Level 4 and jeep 2 are index 3 and index 1.
		Play.Load ("Checkpoint", ("DirectionalLight", "Off"), ("FreeMode", "Off"), ("StartJeepLevel", 4), ("JeepNo", 2));
		GameManager manager = Object.FindObjectOfType<GameManager> ();

		Assert.Equal (0.1f, manager.directionalLight.GetComponent<Light> ().intensity);
		Assert.Same (manager.nightSkybox, RenderSettings.skybox);
		Assert.False (manager.waterTile1.GetComponent<MeshRenderer> ().enabled);
		Assert.True (manager.headLightButton.activeSelf);
		Assert.True (manager.level[3].activeSelf && manager.spawnPoint[3].activeSelf);
		Assert.Same (manager.jeep[1], Object.FindObjectOfType<car> ().gameObject);
		Assert.Equal (manager.spawnPoint[3].transform.position.x, manager.jeep[1].transform.position.x);
		Assert.Equal ("3", manager.checkPoints.text);
	}

	[Fact]
	public void DayFreeRoamHidesTheClockAndCounter ()
	{
		Play.Load ("Checkpoint");
		GameManager manager = Object.FindObjectOfType<GameManager> ();

		Assert.Equal (1.2f, manager.directionalLight.GetComponent<Light> ().intensity);
		Assert.Same (manager.daySkybox, RenderSettings.skybox);
		Assert.True (manager.waterTile2.GetComponent<MeshRenderer> ().enabled);
		Assert.False (manager.headLightButton.activeSelf);
		Assert.False (manager.timer.activeSelf || manager.chkPoint.activeSelf);
		Assert.True (manager.jeep[0].activeSelf);
	}

	[Fact]
	public void LevelOutsideTheRangeStartsNothing ()
	{
		Play.Load ("Checkpoint", ("FreeMode", "Off"), ("StartJeepLevel", 16));
		GameManager manager = Object.FindObjectOfType<GameManager> ();

		Assert.DoesNotContain (manager.level, level => level.activeSelf);
		Assert.DoesNotContain (manager.jeep, jeep => jeep.activeSelf);
	}

	static (GameManager manager, Collider body) Timed (int level)
	{
		// One frame after loading lets Start run before the body is picked: the collider on the
		// car's child 0.
		Play.Load ("Checkpoint", ("FreeMode", "Off"), ("StartJeepLevel", level));
		Play.Frames (1);
		GameManager manager = Object.FindObjectOfType<GameManager> ();
		return (manager, Object.FindObjectOfType<car> ().transform.GetChild (0).GetComponent<Collider> ());
	}

	[Fact]
	public void CheckpointsCountDownAndTheFinalOneCompletesTheLevel ()
	{
		(GameManager manager, Collider body) = Timed (3);
		GameObject[] points = Scenes.Children (manager.level[2]);

		// The car's second child collider does not count; only the body from child 0 moves the
		// counter.
		Host.Send (points[0], "OnTriggerEnter", Object.FindObjectOfType<car> ().transform.GetChild (1).GetComponent<Collider> ());
		Assert.Equal ("3", manager.checkPoints.text);
		Host.Send (points[0], "OnTriggerEnter", body);
		Assert.Equal ("2", manager.checkPoints.text);
		// Unlike a desert ring, a checkpoint goes off at once and the next one comes on.
		Assert.False (points[0].activeSelf);
		Assert.True (points[1].activeSelf);
		Assert.NotNull (GameObject.Find ("Flash(Clone)"));
		// The flash from passing a point is gone within 31 frames, just over a second.
		Play.Frames (31);
		Assert.Null (GameObject.Find ("Flash(Clone)"));

		Play.Enter (body, points[1], points[2]);
		GUIManager gui = Object.FindObjectOfType<GUIManager> ();
		Assert.Equal ("0", manager.checkPoints.text);
		Play.AssertEnded (gui.levelCompletePanel, true);
		// Completing level 3 stores 4, which the menu reads as buttons up to Checkpoint4 being
		// open.
		Assert.Equal (4, PlayerPrefs.GetInt ("CheckpointLevelCompleted"));
	}

	[Fact]
	public void ClockDrainsOnlyWhileControlledAndEndsTheRunOnce ()
	{
		Timed (6);
		Image clock = Play.Find<Image> ("Clock");
		car drive = Object.FindObjectOfType<car> ();
		float start = clock.fillAmount;
		Play.Frames (30);
		// One second takes 0.018 off, so level 6 gives about 55.6 seconds.
		Assert.Equal (0.018f, start - clock.fillAmount, 4);

		drive.controlled = false;
		start = clock.fillAmount;
		Play.Frames (30);
		Assert.Equal (start, clock.fillAmount);

		drive.controlled = true;
		// After 43 seconds drained (fill about 0.226) the clock's Animator is still off; two
		// seconds later (about 0.19) it runs.
		Play.Frames (30 * 42);
		Assert.False (clock.GetComponentInParent<Animator> ().enabled);
		Play.Frames (30 * 2);
		Assert.True (clock.GetComponentInParent<Animator> ().enabled);
		// 56 seconds in all take 1.008 off, which the clamp in fillAmount holds at zero.
		Play.Frames (30 * 11);
		GUIManager gui = Object.FindObjectOfType<GUIManager> ();
		Assert.Equal (0f, clock.fillAmount);
		Play.AssertEnded (gui.timeOverPanel, false);

		// Hiding the panel and giving control back must not end the run a second time.
		gui.timeOverPanel.SetActive (false);
		drive.controlled = true;
		Play.Frames (2);
		Assert.False (gui.timeOverPanel.activeSelf);
	}

	[Fact]
	public void WaterTakesControlAndShowsGameOverAfterASecond ()
	{
		(GameManager manager, Collider body) = Timed (1);
		GUIManager gui = Object.FindObjectOfType<GUIManager> ();

		Host.Send (manager.waterTile1, "OnTriggerEnter", body);
		Assert.False (Object.FindObjectOfType<car> ().controlled);
		// 29 frames are just under a second, 31 just over it.
		Play.Frames (29);
		Assert.False (gui.gameOverPanel.activeSelf);
		Play.Frames (2);
		Assert.True (gui.gameOverPanel.activeSelf);
	}

	[Fact]
	public void CompletingAnEarlierLevelNeverLowersProgress ()
	{
		Timed (2);
		// Level 2 alone would store 3; the higher saved 9 is kept.
		PlayerPrefs.SetInt ("CheckpointLevelCompleted", 9);
		Object.FindObjectOfType<GUIManager> ().LevelComplete ();
		Assert.Equal (9, PlayerPrefs.GetInt ("CheckpointLevelCompleted"));
	}

	[Fact]
	public void CarDrivesFromTheAxesAndBrakesOnceControlIsTaken ()
	{
		Timed (1);
		car drive = Object.FindObjectOfType<car> ();
		Input.SetAxis ("Vertical", 1f);
		Input.SetAxis ("Horizontal", -0.5f);
		Play.Frames (1);
		Assert.Equal (drive.motorTorque, drive.rearWheels[0].motorTorque);
		Assert.Equal (-0.5f * drive.maxSteerAngle, drive.frontWheels[1].steerAngle);
		Assert.Equal (0f, drive.rearWheels[1].steerAngle);

		drive.controlled = false;
		Play.Frames (1);
		// The axes are reset only after the frame, so brakes applied while Vertical is still 1
		// show that taking control overrides input.
		Input.SetAxis ("Vertical", 0f);
		Input.SetAxis ("Horizontal", 0f);
		Assert.Equal (0f, drive.frontWheels[0].motorTorque);
		Assert.Equal (drive.brakeTorque, drive.rearWheels[0].brakeTorque);
	}

	[Fact]
	public void CameraCirclesThePlayerCarOnceEnabled ()
	{
		Timed (1);
		Transform camera = Camera.main.transform, jeep = GameObject.FindGameObjectWithTag ("PlayerCar").transform;
		Vector3 start = camera.position;
		Play.Frames (5);
		Assert.Equal (start, camera.position);

		Camera.main.GetComponent<CameraRotation> ().enabled = true;
		// 100 frames are about 3.3 seconds; the distance to the jeep must stay as it was, so the
		// camera circles rather than drifts.
		Play.Frames (100);
		Assert.NotEqual (start, camera.position);
		Assert.Equal ((start - jeep.position).magnitude, (camera.position - jeep.position).magnitude, 3);
		Assert.Equal (60f, camera.eulerAngles.y, 1);
	}

	[Fact]
	public void WheelsSitOnTheGroundAndRaiseDustOnlyOnFastTerrain ()
	{
		Timed (1);
		car drive = Object.FindObjectOfType<car> ();
		WheelCollider wc = drive.rearWheels[0];
		Transform wheel = Scenes.Child (drive.gameObject, "Wheel3").transform, suspension = Scenes.Child (drive.gameObject, "Suspension3").transform;
		ParticleSystem dust = wc.GetComponent<WheelSmoke> ().dustSmoke;
		// Emission starts off so that turning it on proves the wheel script did it. 500 rpm on
		// ground tagged Ground raises dust; 300 rpm or an untagged ground does not.
		dust.enableEmission = false;
		wc.rpm = 500f;
		Play.Frames (1);
		Assert.Equal (wc.radius, wheel.position.y, 3);
		Assert.Equal (wc.transform.position, suspension.position);
		Assert.True (dust.enableEmission);

		wc.rpm = 300f;
		Play.Frames (1);
		Assert.False (dust.enableEmission);

		wc.rpm = 500f;
		GameObject.Find ("Ground").tag = "Untagged";
		Play.Frames (1);
		Assert.False (dust.enableEmission);

		// With no ground the wheel hangs a full suspension distance below its collider.
		GameObject.Find ("Ground").SetActive (false);
		Play.Frames (1);
		Assert.Equal (wc.transform.position.y - wc.suspensionDistance, wheel.position.y, 3);
		Assert.False (dust.enableEmission);
	}

	[Fact]
	public void EnablingAJeepSetsTheCameraDistanceAndHeight ()
	{
		Play.Load ("Checkpoint", ("JeepNo", 3));
		RCCCarCamera camera = Camera.main.GetComponent<RCCCarCamera> ();
		RCCCarCameraConfig config = Object.FindObjectOfType<RCCCarCameraConfig> ();
		Assert.Equal ((config.distance, config.height), (camera.distance, camera.height));
		// Jeep 3's config gives distance 10 and height 5, copied on enabling without running a
		// frame.
		Assert.Equal ((10f, 5f), (camera.distance, camera.height));
	}
}
