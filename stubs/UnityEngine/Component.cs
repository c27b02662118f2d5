// Stand-in for Unity's Component (engine not available): something attached to a GameObject. Its name and tag are the
// object's; lookups and messages go to the object; the old shortcuts (collider, renderer, ...) are GetComponent calls.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject == null ? null : m_GameObject.transform; } }
		internal override string GetName() { return m_GameObject != null ? m_GameObject.name : base.GetName(); }
		internal override void SetName(string value) { if (m_GameObject != null) m_GameObject.name = value; else base.SetName(value); }
		/// <summary>
		/// Any string is taken as the tag here, while Unity rejects a tag that is not defined.
		/// </summary>
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		/// <summary>
		/// Only the strings are compared, so a tag that is not defined just gives false, while
		/// Unity reports it as an error.
		/// </summary>
		public bool CompareTag(string tag) { return m_GameObject.tag == tag; }

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return m_GameObject.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, value, options); }
	}
}
