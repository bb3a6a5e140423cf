// A plain stand-in for the Unity engine, with no rendering, physics or sound: objects, components
// and the members of them that the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		internal Object Copy () { return (Object)MemberwiseClone(); }
		public static void Destroy (Object obj) { Destroy(obj, 0); }
		public static void Destroy (Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DestroyObject (Object obj) { Destroy(obj, 0); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return Engine.Clone(original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool live;
		public GameObject (string name) : this(name, true) {}
		internal GameObject (string name, bool live) {
			this.name = name;
			this.live = live;
			transform = AddComponent<Transform>();
			if (live)
				Engine.objects.Add(this);
		}
		public T GetComponent<T> () where T : Component {
			foreach (var c in components)
				if (c is T t)
					return t;
			return null;
		}
		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (live)
				Engine.Send(c, "Awake");
			return c;
		}
		/// <summary>
		/// Inactive live objects can be found here too, unlike Unity's FindWithTag, which returns
		/// only an active one.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Engine.objects.Find(g => g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke (string methodName, float time) { Engine.Later(time, this, () => Engine.Send(this, methodName)); }
		public void StartCoroutine (System.Collections.IEnumerator routine) { Engine.Run(this, routine); }
	}

	/// <summary>position is the parent's position plus localPosition; no rotation or scale maths.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation;
		internal List<Transform> children = new List<Transform>();
		Transform up;
		public Transform parent {
			get { return up; }
			set { up?.children.Remove(this); up = value; up?.children.Add(this); }
		}
		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public void Translate (Vector3 translation) { localPosition = localPosition + translation; }
		public void DetachChildren () {
			foreach (var child in children.ToArray()) {
				var at = child.position;
				child.parent = null;
				child.position = at;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// The force goes into velocity at once and whole, ignoring mass and frame time, unlike
		/// Unity, whose default ForceMode.Force applies it over the physics step according to mass.
		/// </summary>
		public void AddForce (Vector3 force) { velocity = velocity + force; }
	}

	public class AudioSource : Component
	{
		public int plays;
		public string last;
		public void Play () { PlayOneShot(null); }
		public void PlayOneShot (AudioClip clip) { plays++; last = clip?.name ?? "its sound"; Engine.Say(name + " plays " + last); }
	}

	public class Animation : Component
	{
		public int plays;
		public string last;
		public void Play () { Play("its animation"); }
		public void Play (string animation) { plays++; last = animation; Engine.Say(name + " plays " + animation); }
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider {}
	public class Collider2D : Component { public bool enabled = true; }
	public class Renderer : Component { public bool enabled = true; public Material material = new Material(); }
	public class Material { public Texture mainTexture; }
	public class Texture : Object {}
	public class AudioClip : Object {}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
