// Stand-in for the Unity engine's objects and its player (the host): only what the game's scripts
// call, plus scenes, frames, prefabs, triggers and touches. No physics, rendering or hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => o is not null && !o.destroyed;

		static IEnumerable<FieldInfo> Fields (Type t) => t == typeof (object) ? Enumerable.Empty<FieldInfo> ()
			: t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Concat (Fields (t.BaseType));

		// The copy is live; fields that point at the original or its components point at the copy's.
		public static GameObject Instantiate (GameObject from)
		{
			var copy = new GameObject (from.name + "(Clone)") { tag = from.tag };
			copy.activeSelf = from.activeSelf;
			// Components are copied member by member, so arrays and other reference fields stay
			// shared with the prefab, whereas Unity gives the clone its own copies.
			copy.components = from.components.Select (c => c.Clone ()).ToList ();
			foreach (var c in copy.components)
				foreach (var f in Fields (c.GetType ()))
				{
					var v = f.GetValue (c);
					if (v == from) f.SetValue (c, copy);
					else if (v is Component o && o.gameObject == from) f.SetValue (c, copy.components[from.components.IndexOf (o)]);
				}
			copy.Wake ();
			return copy;
		}

		public static void Destroy (Object o)
		{
			// Marks the object dead at once, whereas Unity waits until the end of the frame.
			o.destroyed = true;
			if (o is not GameObject g) return;
			g.components.ForEach (c => c.destroyed = true);
			GameObject.scene.Remove (g);
		}

		/// <summary>
		/// Only a GameObject can be passed here; a component throws on the cast, whereas Unity
		/// keeps the component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform => GetComponent<Transform> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			Wake ();
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SetActive (bool value)
		{
			activeSelf = value;
			Wake ();
		}

		// Awake runs once per component, when its object is live and active.
		internal void Wake ()
		{
			if (!activeSelf || Host.building || !scene.Contains (this)) return;
			foreach (var c in components.ToArray ())
				if (!c.awoken)
				{
					c.awoken = true;
					Host.Call (c, "Awake");
				}
		}

		/// <summary>
		/// A tag with no active object gives null here, and so does an undefined tag, on which
		/// Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => scene.FirstOrDefault (g => g.activeSelf && g.tag == tag);
		public static GameObject FindWithTag (string tag) => FindGameObjectWithTag (tag);

		// The host delivers a trigger with SendMessage ("OnTriggerEnter", collider).
		public void SendMessage (string methodName, object value)
		{
			// A message with no receiver does nothing here, whereas Unity logs an error.
			if (activeSelf)
				foreach (var c in components.ToArray ()) Host.Call (c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public bool CompareTag (string tag) => gameObject.tag == tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		internal Component Clone ()
		{
			var c = (Component)MemberwiseClone ();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) => StartCoroutine (Later (methodName, time));

		IEnumerator Later (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Host.Call (this, methodName);
		}

		public void StartCoroutine (IEnumerator routine) => Host.Step (this, routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		// Holds the euler angles it was set from.
		public Quaternion rotation;
		/// <summary>
		/// Returns angles as they were set, so -90 reads back as -90 here but as 270 in Unity.
		/// </summary>
		public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }

		public void LookAt (Transform target)
		{
			var d = target.position - position;
			localEulerAngles = new Vector3 (-(float)Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, (float)Math.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public static class Time
	{
		public static float deltaTime, fixedDeltaTime = 0.02f;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => ints[key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Debug
	{
		public static void Log (object message) => Console.Error.WriteLine (message);
		public static void LogError (object message) => Console.Error.WriteLine (message);
	}

	public static class Application
	{
		// Destroys the scene that is up, but for kept objects, builds the named one, then wakes it.
		public static void LoadLevel (string name)
		{
			foreach (var g in GameObject.scene.ToArray ())
				if (!g.kept) Object.Destroy (g);
			Host.building = true;
			Host.Scenes[name] ();
			Host.building = false;
			foreach (var g in GameObject.scene.ToArray ()) g.Wake ();
		}
	}

	public struct Touch
	{
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		// Set by the host.
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
	}

	// The player's part: the scenes as the editor registers them, and the frame loop.
	public static class Host
	{
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		internal static bool building;
		// Decimal, so that frames of 19.9 and 0.1 seconds add up to exactly 20.
		static decimal time;
		static List<(MonoBehaviour owner, IEnumerator routine, decimal due)> waiting = new List<(MonoBehaviour, IEnumerator, decimal)> ();

		// A prefab is an asset, not a live object: it never wakes and no search sees it.
		public static GameObject Prefab (string name)
		{
			var g = new GameObject (name);
			GameObject.scene.Remove (g);
			return g;
		}

		public static T Find<T> () => GameObject.scene.SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();

		static bool Runs (MonoBehaviour b) => b.enabled && b.gameObject.activeSelf && GameObject.scene.Contains (b.gameObject);

		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds;
			time += (decimal)seconds;
			var all = GameObject.scene.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToArray ();
			foreach (var b in all)
				if (Runs (b) && !b.started)
				{
					b.started = true;
					Call (b, "Start");
				}
			foreach (var b in all)
				if (Runs (b)) Call (b, "Update");
			foreach (var w in waiting.ToArray ())
				if (w.due <= time && Runs (w.owner))
				{
					waiting.Remove (w);
					Step (w.owner, w.routine);
				}
			foreach (var b in all)
				if (Runs (b)) Call (b, "LateUpdate");
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ()) waiting.Add ((owner, routine, time + (decimal)((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Call (Component c, string method, params object[] args)
		{
			c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
