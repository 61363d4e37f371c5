using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Loads a scene of the example with the given saved prefs, as the host does.</summary>
static class Play
{
	public static void Load (string scene, params (string key, object value)[] prefs)
	{
		PlayerPrefs.DeleteAll ();
		foreach ((string key, object value) in prefs)
		{
			if (value is int number)
				PlayerPrefs.SetInt (key, number);
			else if (value is float fraction)
				PlayerPrefs.SetFloat (key, fraction);
			else
				PlayerPrefs.SetString (key, (string)value);
		}
		Scenes.Load (scene);
	}

	public static void Frames (int count, float seconds = 1f / 30f)
	{
		for (int i = 0; i < count; i++)
			Host.Frame (seconds);
	}

	/// <summary>Drives into each point in turn, a frame apart, as physics sends the trigger.</summary>
	public static void Enter (Collider body, params GameObject[] points)
	{
		foreach (GameObject point in points)
		{
			Frames (1);
			Host.Send (point, "OnTriggerEnter", body);
		}
	}

	public static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	/// <summary>A run's end: control taken from the car, the camera orbiting, the panel shown.</summary>
	public static void AssertEnded (GameObject panel, bool fireworks)
	{
		Assert.Equal (fireworks, GameObject.FindGameObjectWithTag ("FireWork").GetComponent<ParticleSystem> ().enableEmission);
		Assert.False (Object.FindObjectOfType<car> ().controlled);
		Assert.True (Camera.main.GetComponent<CameraRotation> ().enabled);
		Assert.True (panel.activeSelf);
	}
}
