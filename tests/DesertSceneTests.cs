/*
 * Loads the Desert scene with saved prefs for mode, starting level, jeep and coins, and runs one
 * frame so Start has run. It then checks what GameManager2 and GUIManager2 set up and how rings
 * and the clock play out. Prefs are one-based and the scene's arrays zero-based, so level 3 and
 * jeep 2 are index 2 and index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class DesertSceneTests
{
	static GameManager2 Load (int mode, int level, int jeep = 1)
	{
		Play.Load ("Desert", ("ModeVal", mode), ("StartJeepDesertLevel", level), ("Cars", jeep), ("DirectionalLight", "Off"), ("Coins", 40));
		Play.Frames (1);
		return Object.FindObjectOfType<GameManager2> ();
	}

	[Fact]
	public void EachModeSwitchesOnItsLevelAndCountsTheChildrenOfThatLevel ()
	{
		GameManager2 manager = Load (1, 3, 2);
		Assert.Same (manager.daySkybox, RenderSettings.skybox);
		Assert.False (manager.headLightButton.activeSelf);
		Assert.True (manager.level[2].activeSelf && manager.spawnPoint[2].activeSelf);
		Assert.Same (manager.jeep[1], Object.FindObjectOfType<car> ().gameObject);
		Assert.Equal (manager.spawnPoint[2].transform.position.x, manager.jeep[1].transform.position.x);
		Assert.Equal ("3", manager.checkPoints.text);
		Assert.Equal ("40", manager.coins.text);
		// The counter follows the saved coins within one frame, so the text is refreshed while
		// playing and not only at load.
		PlayerPrefs.SetInt ("Coins", 70);
		Play.Frames (1);
		Assert.Equal ("70", manager.coins.text);

		// Mode 2 uses its own CheckpointLevel array, so level 12 opens CheckpointLevel[11] and
		// leaves level[11] off.
		manager = Load (2, 12);
		Assert.True (manager.CheckPointLevel[11].activeSelf);
		Assert.False (manager.level[11].activeSelf);
		Assert.Equal ("4", manager.checkPoints.text);

		manager = Load (0, 5);
		Assert.False (manager.timer.activeSelf || manager.chkPoint.activeSelf);
		Assert.DoesNotContain (manager.level, level => level.activeSelf);
		Assert.True (manager.jeep[0].activeSelf);
	}

	[Fact]
	public void RingsCountAndPayOncePerRingAndTheFinalOneCompletesTheLevel ()
	{
		GameManager2 manager = Load (1, 2);
		Collider body = Object.FindObjectOfType<car> ().transform.GetChild (0).GetComponent<Collider> ();
		GameObject[] rings = Scenes.Children (manager.level[1]);

		// Entering the same ring twice pays once: coins go from 40 to 100, so a ring is worth 60,
		// and the count drops only from 3 to 2.
		Host.Send (rings[0], "OnTriggerEnter", body);
		Host.Send (rings[0], "OnTriggerEnter", body);
		Assert.Equal ("2", manager.checkPoints.text);
		Assert.Equal (100, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal ("100", manager.coins.text);
		Assert.True (rings[0].activeSelf && rings[1].activeSelf);
		// The ring stays on until the car leaves it.
		Host.Send (rings[0], "OnTriggerExit", body);
		Assert.False (rings[0].activeSelf);

		Play.Enter (body, rings[1], rings[2]);
		GUIManager2 gui = Object.FindObjectOfType<GUIManager2> ();
		Assert.Equal ("0", manager.checkPoints.text);
		// Two more rings at 60 each: 100 + 120 = 220.
		Assert.Equal (220, PlayerPrefs.GetInt ("Coins"));
		Play.AssertEnded (gui.levelCompletePanel, true);
		Assert.Equal (3, PlayerPrefs.GetInt ("JeepDesertLevelCompleted"));
		Assert.Equal (1, PlayerPrefs.GetInt ("CheckpointLevelCompleted", 1));
	}

	[Fact]
	public void ClockUsesTheDesertLevelAndEndsInTheDesertTimeOver ()
	{
		Load (2, 9);
		Image clock = Play.Find<Image> ("Clock");
		float start = clock.fillAmount;
		Play.Frames (30);
		// One second of frames takes 0.02 off, so this level's clock lasts 50 seconds; the next 50
		// seconds empty it.
		Assert.Equal (0.02f, start - clock.fillAmount, 4);

		Play.Frames (30 * 50);
		Assert.Equal (0f, clock.fillAmount);
		Play.AssertEnded (Object.FindObjectOfType<GUIManager2> ().timeOverPanel, false);
	}
}
