// Stand-in for the Unity engine (outside code, not this project's): objects, components, messages
// and the frame loop, written from the scripts' callers. Members marked "stand-in's own" are the
// host's side, which Unity's player does and a scene file holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool (Object o) => (object)o != null && !o.destroyed;

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = source.Clone (null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake (copy);
			return (T)(original is GameObject ? copy : (Object)copy.components[source.components.IndexOf (original as Component)]);
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			Host.destroyAt.Add ((obj, Time.time + t));
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Host.Active<T> ().FirstOrDefault ();
		}

		internal virtual void Remove ()
		{
			destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;

		// Stand-in's own in this form: the host builds a scene's objects with it.
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Deactivating sends no OnDisable here, unlike Unity, which sends it to the object's
		/// enabled scripts.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Host.loading)
				Host.Wake (this);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> ()
		{
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeInHierarchy)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T GetComponentInParent<T> ()
		{
			T found = GetComponent<T> ();
			return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T> ();
		}

		public static GameObject Find (string name) => Host.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Host.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear ();
			foreach (Component component in components)
				copy.components.Add (component.Copy (copy));
			copy.transform.parent = parent;
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Clone (copy.transform);
			return copy;
		}

		/// <summary>
		/// Destroying sends no OnDisable or OnDestroy here, while Unity sends both to the scripts
		/// of the destroyed object and of its children.
		/// </summary>
		internal override void Remove ()
		{
			base.Remove ();
			Host.objects.Remove (this);
			transform.parent = null;
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Remove ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T GetComponentInParent<T> () => gameObject.GetComponentInParent<T> ();

		internal virtual Component Copy (GameObject owner)
		{
			// The copy is shallow: a field that points into the cloned hierarchy still points at
			// the original, where Unity's Instantiate remaps it to the copy.
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}

		internal override void Remove ()
		{
			base.Remove ();
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get => isEnabled;
			// Setting false sends no OnDisable here, unlike Unity.
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				if (value && !was && awoken && gameObject.activeInHierarchy)
					Send ("OnEnable");
			}
		}

		internal bool running => isEnabled && gameObject.activeInHierarchy && !destroyed;

		// Messages are private methods found by name, as Unity finds them.
		internal void Send (string message, params object[] args)
		{
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal override Component Copy (GameObject owner)
		{
			Behaviour copy = (Behaviour)base.Copy (owner);
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		float resumeAt;
		int resumeFrame;
		internal bool done;

		internal bool Due => Host.frame >= resumeFrame && Time.time >= resumeAt;

		internal void Step ()
		{
			done = !routine.MoveNext ();
			resumeFrame = Host.frame + 1;
			resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Stand-in's own: what Unity's player does, loading a scene's objects, running frames and
	/// sending messages such as triggers.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<(Object obj, float at)> destroyAt = new List<(Object, float)> ();
		internal static bool loading;
		internal static int frame;

		/// <summary>Drops the old scene, builds the new one, then wakes it: Awake and OnEnable.</summary>
		public static void Load (Action build)
		{
			foreach (GameObject old in objects.ToList ())
				old.Remove ();
			coroutines.Clear ();
			destroyAt.Clear ();
			Application.levelToLoad = null;
			loading = true;
			try { build (); }
			finally { loading = false; }
			foreach (GameObject root in objects.Where (g => g.transform.parent == null).ToList ())
				Host.Wake (root);
		}

		/// <summary>The components of type T on the active objects, in the scene's order.</summary>
		internal static IEnumerable<T> Active<T> () => objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ();

		internal static void Wake (GameObject root)
		{
			if (!root.activeInHierarchy)
				return;
			foreach (Behaviour behaviour in root.components.OfType<Behaviour> ().ToList ())
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					behaviour.Send ("Awake");
				}
				if (behaviour.running)
					behaviour.Send ("OnEnable");
			}
			foreach (Transform child in root.transform.children.ToList ())
				Wake (child.gameObject);
		}

		/// <summary>One frame: Start where due, Update, coroutines, then delayed destroys.</summary>
		public static void Frame (float seconds = 1f / 30f)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Behaviour> behaviours = Active<Behaviour> ().Where (b => b.running).ToList ();
			foreach (Behaviour behaviour in behaviours.Where (b => !b.started))
			{
				behaviour.started = true;
				behaviour.Send ("Start");
			}
			// Start and Update are the only per-frame messages here; Unity's player also sends
			// FixedUpdate and LateUpdate.
			foreach (Behaviour behaviour in behaviours.Where (b => b.running))
				behaviour.Send ("Update");
			foreach (Coroutine coroutine in coroutines.ToList ())
			{
				if (coroutine.owner.running && coroutine.Due)
					coroutine.Step ();
				// A coroutine is dropped once its script is disabled; in Unity only deactivating
				// or destroying the object stops it, not disabling the script.
				if (coroutine.done || !coroutine.owner.running)
					coroutines.Remove (coroutine);
			}
			foreach ((Object obj, float at) item in destroyAt.Where (d => d.at <= Time.time).ToList ())
			{
				destroyAt.Remove (item);
				item.obj.Remove ();
			}
			Input.keysDown.Clear ();
		}

		/// <summary>Sends a message to each running script of the object, as physics sends a trigger.</summary>
		public static void Send (GameObject target, string message, params object[] args)
		{
			foreach (Behaviour behaviour in target.components.OfType<Behaviour> ().Where (b => b.running).ToList ())
				behaviour.Send (message, args);
		}
	}
}
