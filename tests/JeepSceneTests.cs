using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class JeepSceneTests
{
	[Fact]
	public void NightTimedLevelPlacesTheChosenJeepAndCountsTheLevelsCheckpoints ()
	{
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
}
