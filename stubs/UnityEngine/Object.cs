// Stand-in for the Unity engine (UnityEngine): Object, the base of every engine object (name, Unity-null,
// Destroy at the end of the frame, DontDestroyOnLoad, Instantiate, FindObjectOfType) and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed; // gone: compares equal to null
		internal bool dying;     // Destroy was called; goes at the end of the frame

		public string name
		{
			get { Component c = this as Component; return c != null ? c.go.objectName : objectName; }
			set { Component c = this as Component; if (c != null) c.go.objectName = value; else objectName = value; }
		}

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj)
		{
			if (IsNull(obj) || obj.dying) return;
			obj.dying = true;
			EngineHost.doomed.Add(obj);
		}

		/// <summary>
		/// Any object is marked kept in this stub, while Unity applies DontDestroyOnLoad only to
		/// root GameObjects and logs a warning for others.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject;
			if ((object)g == null && target is Component) g = ((Component)target).go;
			if ((object)g != null) g.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in EngineHost.objects)
				if (!g.destroyed && !g.asset && g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

		// Copies the object with its children and components; references into the copied tree point into the copy.
		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).go;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, null, map);
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component) CopyFields((Component)p.Key, (Component)p.Value, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = place ? position : src.transform.position;
			copy.transform.rotation = place ? rotation : src.transform.rotation;
			EngineHost.AwakeTree(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.active = src.active;
			map[src] = g;
			if (src.transform is RectTransform) g.components[0] = new RectTransform().Replacing(g.transform);
			Transform t = g.transform, st = src.transform;
			map[st] = t;
			t.local = st.local;
			t.rotation = st.rotation;
			t.localScale = st.localScale;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.children) CopyTree(child.go, t, map);
			return g;
		}

		/// <summary>
		/// Every declared field, private and non-serialized ones included, is copied here, while
		/// Unity's Instantiate copies only serialized fields and leaves the rest of the copy at
		/// their defaults.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
			}
			to.Cloned();
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object m;
			if ((object)o != null) return map.TryGetValue(o, out m) ? m : v;
			Array a = v as Array;
			if (a != null)
			{
				Array c = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
				return c;
			}
			if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList c = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) c.Add(Remap(e, map));
				return c;
			}
			return v;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
