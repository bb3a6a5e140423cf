// A plain stand-in for the Unity engine, with no rendering, physics or sound: the frame loop that a
// host drives (not engine API). It sends the scripts their messages, runs Invoke and coroutines in
// scaled time, clones objects, takes destroyed ones out and delivers the contacts the host names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The live objects, children too; prefabs are not among them and get no messages.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The last line that a sound, an animation, an opened URL or Debug.Log printed.</summary>
		public static string said;
		static readonly List<(double at, MonoBehaviour owner, Action act)> timers = new List<(double, MonoBehaviour, Action)>();
		static readonly List<Object> doomed = new List<Object>();
		static double now;
		static bool pressed;

		public static void Reset () {
			objects.Clear();
			timers.Clear();
			doomed.Clear();
			now = 0;
			pressed = false;
			Time.timeScale = 1;
		}

		/// <summary>An original kept for Instantiate: it is not live.</summary>
		public static GameObject Prefab (string name) { return new GameObject(name, false); }

		/// <summary>One key press, seen by Input.anyKeyDown in the next frame.</summary>
		public static void Press () { pressed = true; }

		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			Input.anyKeyDown = pressed;
			pressed = false;
			foreach (var m in Behaviours())
				if (!m.started) {
					m.started = true;
					Send(m, "Start");
				}
			foreach (var m in Behaviours())
				if (m.started)
					Send(m, "Update");
			foreach (var t in timers.Where(t => t.at <= now).ToList()) {
				timers.Remove(t);
				if (t.owner == null || t.owner)
					t.act();
			}
			foreach (var m in Behaviours())
				if (m.started)
					Send(m, "LateUpdate");
			Flush();
		}

		/// <summary>a and b touch: each side's scripts get OnTriggerEnter when both have an enabled
		/// Collider, and OnTriggerEnter2D when both have an enabled Collider2D.</summary>
		public static void Contact (GameObject a, GameObject b) {
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			Collider2D da = a.GetComponent<Collider2D>(), db = b.GetComponent<Collider2D>();
			bool touch = ca && cb && ca.enabled && cb.enabled;
			bool touch2D = da && db && da.enabled && db.enabled;
			if (touch) {
				Deliver(a, "OnTriggerEnter", cb);
				Deliver(b, "OnTriggerEnter", ca);
			}
			if (touch2D) {
				Deliver(a, "OnTriggerEnter2D", db);
				Deliver(b, "OnTriggerEnter2D", da);
			}
			Flush();
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where(Active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Active (GameObject g) {
			for (var t = g.transform; t != null; t = t.parent)
				if (!t.gameObject.active)
					return false;
			return true;
		}

		static void Deliver (GameObject g, string message, Component other) {
			foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
				Send(m, message, other);
		}

		internal static void Send (Component c, string message, params object[] args) {
			var method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.Invoke(c, args) is IEnumerator routine)
				Run((MonoBehaviour)c, routine);
		}

		internal static void Say (string line) {
			said = line;
			Console.WriteLine(line);
		}

		internal static void Later (float seconds, MonoBehaviour owner, Action act) { timers.Add((now + seconds, owner, act)); }

		/// <summary>Runs a coroutine up to its next yield; a WaitForSeconds resumes it that much later.</summary>
		internal static void Run (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				Later((routine.Current as WaitForSeconds)?.seconds ?? 0, owner, () => Run(owner, routine));
		}

		internal static void Destroy (Object obj, float t) {
			if (t > 0)
				Later(t, null, () => Remove(obj));
			else
				doomed.Add(obj);
		}

		static void Flush () {
			foreach (var obj in doomed.ToList())
				Remove(obj);
			doomed.Clear();
		}

		static void Remove (Object obj) {
			if (obj is GameObject g) {
				foreach (var child in g.transform.children.ToList())
					Remove(child.gameObject);
				g.transform.parent = null;
				objects.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}

		/// <summary>Clones the object with its components and children; references inside the clone to
		/// the cloned hierarchy point at the clone's own.</summary>
		internal static T Clone<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			var map = new Dictionary<Object, Object>();
			var root = original as GameObject ?? (original as Component).gameObject;
			var copy = Copy(root, null, map);
			copy.name = root.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			var made = map.Values.OfType<Component>().Where(c => !(c is Transform)).ToList();
			foreach (var c in made)
				for (var type = c.GetType(); type != null; type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(c) is Object value && map.TryGetValue(value, out var own))
							field.SetValue(c, own);
			foreach (var c in made)
				Send(c, "Awake");
			return (T)map[original];
		}

		static GameObject Copy (GameObject g, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(g.name) { tag = g.tag, active = g.active };
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			foreach (var c in g.components.Where(c => !(c is Transform))) {
				var k = (Component)c.Copy();
				if (k is MonoBehaviour m)
					m.started = false;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (var child in g.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}
}
