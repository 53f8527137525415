// Stand-in for the Unity engine (UnityEngine): GameObject (active state, tag, components, SendMessage, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep, asset;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.go = this;
			components.Add(t);
			EngineHost.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { Transform p = transform.parentT; return active && (p == null || p.go.activeInHierarchy); } }

		// A prefab (asset) and everything under it: outside the scene.
		internal bool Asset { get { Transform p = transform.parentT; return p == null ? asset : p.go.Asset; } }
		internal bool Doomed { get { Transform p = transform.parentT; return dying || destroyed || (p != null && p.go.Doomed); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) EngineHost.AwakeTree(this);
			else EngineHost.routines.RemoveAll(r => !r.mb.go.activeInHierarchy);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform) && !(transform is RectTransform)) components[0] = new RectTransform().Replacing(transform);
				return transform;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !EngineHost.suspended && !Asset && activeInHierarchy) EngineHost.Awake(mb);
			return c;
		}

		public void SendMessage(string methodName) { EngineHost.Message(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { EngineHost.Message(this, methodName, value, true); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { EngineHost.Message(this, methodName, value, true, options == SendMessageOptions.RequireReceiver); }

		static IEnumerable<GameObject> Live()
		{
			foreach (GameObject g in EngineHost.objects.ToArray())
				if (!g.destroyed && !g.Asset && g.activeInHierarchy) yield return g;
		}

		// Active scene objects only.
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Live())
				if (g.name == name) return g;
			return null;
		}

		/// <summary>
		/// A tag that is not defined just finds nothing in this stub, both here and in
		/// FindGameObjectsWithTag, while Unity throws for it.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject g in Live())
				if (g.tag == tag) return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in Live())
				if (g.tag == tag) list.Add(g);
			return list.ToArray();
		}
	}
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
