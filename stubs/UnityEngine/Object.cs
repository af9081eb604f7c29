// Stand-in for the Unity engine (headless): objects, components and Instantiate's copy of a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

#pragma warning disable CS0660, CS0661
	public class Object
	{
		static int s_NextId;
		internal readonly int id = ++s_NextId;
		internal bool destroyed;
		internal bool pendingDestroy;
		string m_Name = string.Empty;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Only a GameObject is copied in this stub, so a component passed in becomes null and the
		/// clone fails. Unity clones the component's GameObject and returns the matching component.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)(Object)Cloner.Clone (original as GameObject);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate (original);
			Transform t = (copy as GameObject).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			if (IsNull (obj))
				return;
			if (t <= 0f)
				obj.pendingDestroy = true;
			Engine.destroyQueue.Add ((obj, Time.time + t));
		}

		/// <summary>
		/// This stub marks the root of whatever hierarchy the target is in, and a target that is
		/// neither a GameObject nor a component fails. Unity honours only root objects and warns
		/// otherwise.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			T[] all = FindObjectsOfType<T> ();
			return all.Length > 0 ? all [0] : null;
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			var list = new List<T> ();
			foreach (GameObject go in Engine.objects.ToArray ()) {
				if (!go || !go.activeInHierarchy)
					continue;
				if (go is T g)
					list.Add (g);
				foreach (Component c in go.components)
					if (c is T t)
						list.Add (t);
			}
			return list.ToArray ();
		}
	}
#pragma warning restore CS0660, CS0661

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool isPrefab;
		internal bool kept;
		bool m_Active = true;
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			// Every new object gets a RectTransform in this stub, while Unity gives a plain
			// Transform.
			Attach (new RectTransform ());
			Engine.objects.Add (this);
		}

		public Transform transform
		{
			get { return (Transform)components [0]; }
		}

		public bool activeSelf
		{
			get { return m_Active; }
		}

		public bool activeInHierarchy
		{
			get {
				Transform p = transform.parent;
				return m_Active && !destroyed && !isPrefab && (p == null || p.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value)
		{
			m_Active = value;
			if (value && !Engine.loading)
				Engine.AwakeTree (this);
		}

		internal void SetActiveSilently (bool value)
		{
			m_Active = value;
		}

		internal void Attach (Component c)
		{
			c.m_GameObject = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			Attach (c);
			if (!Engine.loading && activeInHierarchy)
				Engine.Awake (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return default(T);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public string tag
		{
			get { return m_GameObject.tag; }
		}

		public T GetComponent<T> ()
		{
			return m_GameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			// Setting enabled only stores the flag in this stub, while Unity also calls OnEnable
			// or OnDisable on scripts of an active object.
			set { m_Enabled = value; }
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var co = new Coroutine { routine = routine, owner = this };
			co.Step ();
			return co;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject, new()
		{
			// The instance is made with new and gets no Awake or OnEnable in this stub, unlike
			// Unity's CreateInstance.
			return new T ();
		}
	}

	// Instantiate: copies a hierarchy; serialized fields are copied deep and references into the copied
	// hierarchy (fields, arrays, lists, UnityEvent listeners) are pointed at the copy.
	static class Cloner
	{
		public static GameObject Clone (GameObject src)
		{
			var map = new Dictionary<Object, Object> ();
			var pairs = new List<(Component, Component)> ();
			GameObject copy = CopyTree (src, null, map, pairs);
			foreach (var (from, to) in pairs)
				CopyFields (from, to, map);
			Engine.AwakeTree (copy);
			return copy;
		}

		static GameObject CopyTree (GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject (src.name) { tag = src.tag };
			go.SetActiveSilently (src.activeSelf);
			map [src] = go;
			map [src.transform] = go.transform;
			go.transform.CopyFrom (src.transform);
			if (parent != null)
				go.transform.SetParent (parent, false);
			foreach (Component c in src.components) {
				if (c is Transform)
					continue;
				var n = (Component)Activator.CreateInstance (c.GetType ());
				go.Attach (n);
				map [c] = n;
				pairs.Add ((c, n));
			}
			foreach (Transform child in src.transform.children.ToArray ())
				CopyTree (child.gameObject, go.transform, map, pairs);
			return go;
		}

		static void CopyFields (object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType (); t != null && t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined (typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined (typeof(SerializeField))))
						continue;
					f.SetValue (to, Copy (f.GetValue (from), map));
				}
			}
		}

		static object Copy (object v, Dictionary<Object, Object> map)
		{
			if (v == null)
				return null;
			if (v is Object o)
				return map.TryGetValue (o, out Object m) ? m : o;
			if (v is Delegate d) {
				Delegate result = null;
				foreach (Delegate part in d.GetInvocationList ()) {
					Delegate p = part.Target is Object target && map.TryGetValue (target, out Object mt)
						? Delegate.CreateDelegate (part.GetType (), mt, part.Method) : part;
					result = Delegate.Combine (result, p);
				}
				return result;
			}
			Type type = v.GetType ();
			if (type.IsValueType || v is string)
				return v;
			if (v is Array a) {
				Array n = Array.CreateInstance (type.GetElementType (), a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue (Copy (a.GetValue (i), map), i);
				return n;
			}
			if (v is IList list && type.IsGenericType) {
				var n = (IList)Activator.CreateInstance (type);
				foreach (object item in list)
					n.Add (Copy (item, map));
				return n;
			}
			if (type.IsDefined (typeof(SerializableAttribute), false) && !(type.Namespace ?? string.Empty).StartsWith ("System")) {
				object n = type.GetConstructor (Type.EmptyTypes) != null ? Activator.CreateInstance (type) : RuntimeHelpers.GetUninitializedObject (type);
				CopyFields (v, n, map);
				return n;
			}
			return v;
		}
	}
}
