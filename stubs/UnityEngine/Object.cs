// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and the transform tree.
// A plain stand-in, not the engine: only the members that the game's scripts call, and what the host
// in example/ needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which applies it to the copy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			Engine.Add(copy);
			return (T)copies[original];
		}

		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		internal virtual Component Copy()
		{
			var copy = (Component)MemberwiseClone();
			copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain flag in this stub. Unity also calls OnEnable or OnDisable when it changes.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool prefab;

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Engine.roots.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal bool inScene => transform.parent == null ? !prefab && !destroyed : transform.parent.gameObject.inScene;

		/// <summary>
		/// Only the flag changes here. Unity also calls OnEnable or OnDisable on the object's
		/// scripts, and Awake the first time the object becomes active.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			if (inScene && activeInHierarchy)
			{
				Engine.Call(component, "Awake", null);
			}
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var component in components.ToArray())
			{
				received |= Engine.Call(component, methodName, value);
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(o => o.name == name);

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		/// <summary>
		/// A tag that no object has gives null here, even an undefined tag, for which Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects().FirstOrDefault(o => o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects().Where(o => o.tag == tag).ToArray();

		// Copies this object with its children and components, as Instantiate does.
		internal GameObject Copy(Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			Engine.roots.Remove(copy);
			copies[this] = copy;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (var component in components.Where(c => !(c is Transform)))
			{
				var twin = component.Copy();
				twin.gameObject = copy;
				copy.components.Add(twin);
				copies[component] = twin;
			}
			foreach (var child in transform.children)
			{
				child.gameObject.Copy(copies).transform.Attach(copy.transform);
			}
			return copy;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			// Parent scale and rotation are left out here: the world position is just the local
			// positions summed up the tree. Unity applies each parent's full transform.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform parent)
		{
			Vector3 world = position;
			Attach(parent);
			position = world;
		}

		internal void Attach(Transform newParent)
		{
			if (parent == null)
			{
				Engine.roots.Remove(gameObject);
			}
			else
			{
				parent.children.Remove(this);
			}
			parent = newParent;
			newParent.children.Add(this);
		}

		internal override Component Copy()
		{
			var copy = (Transform)base.Copy();
			copy.children = new List<Transform>();
			copy.parent = null;
			return copy;
		}
	}

	// Every object's transform is a RectTransform here, so UI and world objects share one kind.
	public class RectTransform : Transform
	{
	}
}
