// Stand-in for the Unity engine: objects, components and the scene they live in. No renderer:
// what the screen would show is kept in the components for the host to read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name { get; set; } = string.Empty;
		bool destroyed;

		// Takes the object and its children out of the scene. From then on it compares equal to null.
		public static void Destroy(Object obj) {
			if (!(obj is null)) { obj.destroyed = true; }
			if (obj is GameObject go) { Engine.scene.RemoveAll(o => o.transform.IsChildOf(go.transform)); }
		}

		public static bool operator ==(Object a, Object b) {
			return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.scene.ToArray()) {
				if (!includeInactive && !go.activeInHierarchy) { continue; }
				if (go is T t) { found.Add(t); }
				foreach (Component c in go.components) { if (c is T ct) { found.Add(ct); } }
			}
			return found.ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		// A coroutine runs to its end at once.
		public void StartCoroutine(IEnumerator routine) {
			while (routine.MoveNext()) { }
		}
	}

	public class Transform : Component {
		public Transform parent { get; private set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public void SetParent(Transform p) { parent = p; }

		public bool IsChildOf(Transform p) {
			return this == p || (parent != null && parent.IsChildOf(p));
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition { get; set; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = AddComponent<RectTransform>();
			foreach (Type t in components) { AddComponent(t); }
			Engine.scene.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		public Component AddComponent(Type t) {
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() {
			foreach (Component c in components) { if (c is T t) { return t; } }
			return default(T);
		}

		// Only active objects are found.
		public static GameObject Find(string name) {
			return Engine.scene.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	// The host's side of the stand-in: it builds each scene that is loaded and runs the frames.
	public static class Engine {
		public static Action<string> buildScene;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static KeyCode[] keysDown = new KeyCode[0];

		// One frame: Update() on every active script, with these keys pressed in it.
		public static void Frame(params KeyCode[] keys) {
			keysDown = keys;
			try {
				foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>(false)) { send(b, "Update"); }
			} finally { keysDown = new KeyCode[0]; }
		}

		internal static void send(MonoBehaviour b, string message) {
			if (!b.enabled) { return; }
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) { m.Invoke(b, null); }
		}
	}
}
