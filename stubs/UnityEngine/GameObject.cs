// Stand-in for Unity's GameObject (engine not available): a named node with a Transform and components, a tag, a layer
// and an active flag. Components are found by type (classes, base classes, interfaces) or by class name; messages reach
// non-public methods. Objects built from a bundle or Resources are assets: they take no part in the frame loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true, m_IsAsset;
		readonly Transform m_Transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_IsAsset = asset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset) Host.s_Objects.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is kept as the layer here, while Unity accepts only 0 to 31 and reports an error
		/// for anything else.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is taken as a tag in this stub, unlike Unity, which throws for a tag that is
		/// not defined.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string tag) { return this.tag == tag; }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy { get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); } }
		// In the scene, alive and active: the objects the frame loop calls.
		internal bool Live { get { return !m_IsAsset && !m_Destroyed && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			if (!m_IsAsset && !m_Destroyed && was != activeInHierarchy)
			{
				if (value) Host.Activate(this);
				else Host.Deactivate(this);
			}
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) return null;
			foreach (GameObject go in Host.s_Objects.ToArray())
			{
				if (go.m_Destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.m_Transform.m_Parent;
				int i = parts.Length - 2;
				for (; i >= 0 && t != null && t.name == parts[i]; i--) t = t.m_Parent;
				if (i < 0 && (!name.StartsWith("/") || t == null)) return go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, while Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.s_Objects.FindAll(go => !go.m_Destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == null || componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType) || componentType == typeof(Transform))
			{
				Debug.LogError("AddComponent: '" + componentType + "' is not a component class that can be added");
				return null;
			}
			// Only the first type each RequireComponent names is added here, while Unity adds
			// every type the attribute lists.
			foreach (RequireComponent need in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (need.m_Type0 != null && !need.m_Type0.IsAbstract && GetComponent(need.m_Type0) == null) AddComponent(need.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (!m_IsAsset) Host.Added(c);
			return c;
		}
		public Component AddComponent(string className)
		{
			Type t = Host.FindType(className);
			if (t == null)
			{
				Debug.LogError("AddComponent asking for invalid class name '" + className + "'");
				return null;
			}
			return AddComponent(t);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				for (Type t = c.GetType(); t != null && !c.m_Destroyed; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() { return Cast<T>(m_Components.FindAll(c => !c.m_Destroyed && c is T)); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			if (typeof(Component).IsAssignableFrom(type) || type.IsInterface) Collect(type, includeInactive, found, false);
			return found.ToArray();
		}
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(new List<Component>(GetComponentsInChildren(typeof(T), includeInactive))); }
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(type, false, found, true);
			return found.Count > 0 ? found[0] : null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				Component c = t.m_GameObject.activeInHierarchy ? t.m_GameObject.GetComponent(type) : null;
				if (c != null) return c;
			}
			return null;
		}

		// Depth first, the object before its children, as the engine lists them.
		void Collect(Type type, bool includeInactive, List<Component> found, bool first)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_Components)
			{
				if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
				found.Add(c);
				if (first) return;
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.m_GameObject.Collect(type, includeInactive, found, first);
				if (first && found.Count > 0) return;
			}
		}

		static T[] Cast<T>(List<Component> list)
		{
			T[] result = new T[list.Count];
			for (int i = 0; i < result.Length; i++) result[i] = (T)(object)list[i];
			return result;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Require(Host.Send(this, methodName, value), methodName, options);
		}
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			for (Transform t = m_Transform; t != null; t = t.m_Parent) got |= Host.Send(t.m_GameObject, methodName, value);
			Require(got, methodName, options);
		}
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			foreach (Transform t in GetComponentsInChildren<Transform>()) got |= Host.Send(t.m_GameObject, methodName, value);
			Require(got, methodName, options);
		}
		static void Require(bool received, string methodName, SendMessageOptions options)
		{
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
