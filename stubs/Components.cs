// Stand-in for the Unity engine (outside code, not this project's): the components, physics
// queries, settings and application calls that the scripts use, written from their callers.
// Members marked "stand-in's own" are what the host sets in place of a device or a scene file.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object { }

	public class Sprite : Object { }

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public static Camera main => Host.Active<Camera> ().FirstOrDefault (c => c.tag == "MainCamera" && c.enabled);
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) => bools[name] = value;

		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;

		public void Play () => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Collider : Component
	{
		public Vector3 center;
		// Stand-in's own: every collider is a box of this size around its center.
		public Vector3 size = new Vector3 (1f, 1f, 1f);
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float motorTorque, brakeTorque, steerAngle;
		// Settable here as the stand-in's own: there is no wheel physics to spin it.
		public float rpm;

		public bool isGrounded => GetGroundHit (out _);

		public bool GetGroundHit (out WheelHit hit)
		{
			bool grounded = Physics.Raycast (transform.TransformPoint (center), -transform.up, out RaycastHit ray, suspensionDistance + radius);
			hit = new WheelHit { collider = ray.collider };
			return grounded;
		}
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>Nearest box of an active collider that the ray enters within maxDistance.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider box in Host.Active<Collider> ())
			{
				if (box is WheelCollider)
					continue;
				Vector3 c = box.transform.TransformPoint (box.center);
				float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z };
				float[] d = { direction.x, direction.y, direction.z };
				float[] half = { box.size.x / 2f, box.size.y / 2f, box.size.z / 2f };
				float near = 0f, far = maxDistance;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= o[i] > -half[i] && o[i] < half[i];
					if (d[i] == 0f)
					{
						if (o[i] < -half[i] || o[i] > half[i])
							far = -1f;
						continue;
					}
					float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
					near = System.Math.Max (near, System.Math.Min (t1, t2));
					far = System.Math.Min (far, System.Math.Max (t1, t2));
				}
				if (!inside && near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + direction * near, collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public static class Application
	{
		// Stand-in's own: what the host reads back, the scene to load, the page opened, a quit.
		public static string levelToLoad, openedURL;
		public static bool quitting;

		public static void LoadLevel (string name) => levelToLoad = name;

		public static void OpenURL (string url) => openedURL = url;

		public static void Quit () => quitting = true;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);

		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float value) ? value : 0f;

		// Stand-in's own: a key pressed for the next frame, and an axis held by the player.
		public static void PressKey (KeyCode key) => keysDown.Add (key);

		public static void SetAxis (string axisName, float value) => axes[axisName] = value;
	}

	public static class QualitySettings
	{
		static int level = 3;

		public static void SetQualityLevel (int index, bool applyExpensiveChanges) => level = index;

		public static int GetQualityLevel () => level;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) => saved.TryGetValue (key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat (string key, float defaultValue = 0f) => saved.TryGetValue (key, out object v) && v is float f ? f : defaultValue;

		public static string GetString (string key, string defaultValue = "") => saved.TryGetValue (key, out object v) && v is string s ? s : defaultValue;

		public static void SetInt (string key, int value) => saved[key] = value;

		public static void SetFloat (string key, float value) => saved[key] = value;

		public static void SetString (string key, string value) => saved[key] = value;

		public static void DeleteAll () => saved.Clear ();
	}
}
