// Stand-in for the Unity player loop (engine not available). The start program and the tests drive the frames:
// Frame() runs one frame in the engine's order: loads seen done, Start, FixedUpdate and physics, Update, Invoke timers,
// coroutines, LateUpdate, then the destroys of the frame. It also keeps the scene's objects, calls the scripts' methods
// by name (public or not), clones hierarchies for Instantiate and finds component classes by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static float FrameTime { get; set; } = 0.02f;
		public static event Action BeforeUpdate;
		public static event Action AfterUpdate;

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<WWW> s_Loads = new List<WWW>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float at, repeat;
		}

		public static void Frame()
		{
			// Every frame moves time on by the same FrameTime, while in Unity the time between
			// frames varies with how long each frame takes.
			Time.Advance(FrameTime);
			foreach (WWW www in s_Loads.ToArray()) if (www.Finish(FrameTime)) s_Loads.Remove(www);
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Started || !mb.m_Awoken || !mb.enabled || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) continue;
				mb.m_Started = true;
				Call(mb, "Start", null);
			}
			// FixedUpdate and one physics step run exactly once per frame whenever time moves.
			// Unity runs them zero or more times per frame to keep a fixed timestep, and not at
			// all while time is paused.
			if (Time.deltaTime > 0f)
			{
				CallAll("FixedUpdate");
				Physics.Step();
			}
			Hook(BeforeUpdate);
			CallAll("Update");
			RunInvokes();
			RunCoroutines();
			CallAll("LateUpdate");
			Hook(AfterUpdate);
			RunDestroys();
		}

		public static void RunFor(float seconds)
		{
			for (float t = 0f; t < seconds - FrameTime * 0.5f; t += FrameTime) Frame();
		}

		public static bool RunUntil(Func<bool> done, float maxSeconds)
		{
			for (float t = 0f; !done(); t += FrameTime)
			{
				if (t >= maxSeconds) return false;
				Frame();
			}
			return true;
		}

		// Destroys every object (OnDisable/OnDestroy run) and sets time, input, paths and settings back to their start.
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyNow(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			foreach (WWW www in s_Loads.ToArray()) www.Dispose();
			s_Loads.Clear();
			FrameTime = 0.02f;
			Time.Reset();
			Input.Reset();
			Application.Reset();
			PlayerPrefs.Reset();
			Resources.Reset();
			Physics.Reset();
		}

		// Calls a method by name on every script of an active object (OnApplicationQuit, OnApplicationPause...).
		public static void SendToAll(string method, object arg)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (!mb.m_Destroyed && mb.m_Awoken && mb.m_GameObject.activeInHierarchy) Call(mb, method, arg);
			if (method == "OnApplicationQuit") PlayerPrefs.Save();
		}

		static void Hook(Action hook)
		{
			try { if (hook != null) hook(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && mb.enabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) Call(mb, method, null);
		}

		// ---- lifecycle ----

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			s_Behaviours.Add(mb);
			if (mb.m_GameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, "Awake", null);
			}
			if (mb.enabled && !mb.m_OnEnabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_OnEnabled = true;
				Call(mb, "OnEnable", null);
			}
		}

		// The object has become active in the hierarchy: Awake and OnEnable on it and its active children.
		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!go.Live) return;
				if (c is MonoBehaviour mb && !mb.m_Destroyed) Wake(mb);
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.m_GameObject.m_ActiveSelf && go.Live) Activate(child.m_GameObject);
		}

		// The object has become inactive: OnDisable on it and its children, and their coroutines stop.
		internal static void Deactivate(GameObject go)
		{
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.m_GameObject.m_ActiveSelf) Deactivate(child.m_GameObject);
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb)) continue;
				StopCoroutines(mb, null);
				if (mb.m_OnEnabled)
				{
					mb.m_OnEnabled = false;
					Call(mb, "OnDisable", null);
				}
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!mb.m_Awoken || mb.m_Destroyed || !mb.m_GameObject.Live || mb.enabled == mb.m_OnEnabled) return;
			mb.m_OnEnabled = mb.enabled;
			Call(mb, mb.enabled ? "OnEnable" : "OnDisable", null);
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj, float delay)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, delay > 0f ? Time.time + delay : float.MinValue));
		}

		static void RunDestroys()
		{
			for (int round = 0; round < 10; round++)
			{
				List<Object> due = new List<Object>();
				s_Destroys.RemoveAll(d =>
				{
					if (d.Value > Time.time) return false;
					due.Add(d.Key);
					return true;
				});
				if (due.Count == 0) break;
				foreach (Object obj in due) DestroyNow(obj);
			}
			s_Objects.RemoveAll(go => go.m_Destroyed);
			s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = new List<GameObject>();
				Flatten(go, tree);
				if (!go.m_IsAsset)
				{
					foreach (GameObject g in tree)
						foreach (Component c in g.m_Components.ToArray())
							if (c is MonoBehaviour mb && mb.m_OnEnabled)
							{
								mb.m_OnEnabled = false;
								Call(mb, "OnDisable", null);
							}
					foreach (GameObject g in tree)
						foreach (Component c in g.m_Components.ToArray())
							if (c is MonoBehaviour mb && mb.m_Awoken) Call(mb, "OnDestroy", null);
				}
				go.transform.SetParent(null, false);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_Components) Unhook(c);
					g.m_Destroyed = true;
				}
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
			}
			else if (obj is Component comp)
			{
				if (comp is MonoBehaviour mb && !comp.m_GameObject.m_IsAsset)
				{
					if (mb.m_OnEnabled)
					{
						mb.m_OnEnabled = false;
						Call(mb, "OnDisable", null);
					}
					if (mb.m_Awoken) Call(mb, "OnDestroy", null);
				}
				comp.m_GameObject.m_Components.Remove(comp);
				Unhook(comp);
			}
			else obj.m_Destroyed = true;
		}

		static void Unhook(Component c)
		{
			c.m_Destroyed = true;
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb, null);
				CancelInvoke(mb, null);
			}
		}

		static void Flatten(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.m_Children) Flatten(child.m_GameObject, list);
		}

		// ---- calling scripts by name ----

		// Sends a message to every script on the object; true when one of them has the method.
		internal static bool Send(GameObject go, string method, object value)
		{
			bool got = false;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_Destroyed) got |= Call(mb, method, value, true);
			return got;
		}

		internal static bool Call(MonoBehaviour target, string method, object arg, bool message = false)
		{
			MethodInfo m = FindMethod(target.GetType(), method, arg, message);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine && target.m_GameObject.Live) StartCoroutine(target, routine, method);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		// A method of that name, public or not, on the class or its bases: with one parameter that takes the argument,
		// else with none; for a message without an argument, else one whose parameter takes null.
		internal static MethodInfo FindMethod(Type type, string name, object arg, bool message)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Methods.TryGetValue(type, out byName)) s_Methods[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] candidates;
			if (!byName.TryGetValue(name, out candidates))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
				byName[name] = candidates = list.ToArray();
			}
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (arg != null && ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(arg)) return m;
			}
			foreach (MethodInfo m in candidates) if (m.GetParameters().Length == 0) return m;
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (message && arg == null && ps.Length == 1 && !ps[0].ParameterType.IsValueType) return m;
			}
			return null;
		}

		// A component class by its name (or full name), in any loaded assembly.
		internal static Type FindType(string name)
		{
			Type found;
			if (s_Types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.IsDynamic) continue;
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return s_Types[name] = t;
			}
			return null;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (mb.m_Destroyed || !mb.m_GameObject.Live)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(mb, routine, name);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		// Runs the coroutine to its next yield; a yielded IEnumerator runs nested, its caller going on when it ends.
		static void Step(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					co.m_Done = true;
					return;
				}
				if (!more)
				{
					co.m_Stack.Pop();
					co.m_Done = co.m_Stack.Count == 0;
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested)
				{
					co.m_Stack.Push(nested);
					continue;
				}
				co.m_Wait = yielded;
				co.m_Frame = Time.frameCount;
				if (yielded is WaitForSeconds w) co.m_ResumeAt = Time.time + w.m_Seconds;
				return;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) co.m_Done = true;
				else if (Ready(co)) Step(co);
			}
			s_Coroutines.RemoveAll(co => co.m_Done);
		}

		static bool Ready(Coroutine co)
		{
			object wait = co.m_Wait;
			if (wait is WaitForSeconds) return Time.time >= co.m_ResumeAt;
			if (wait is WWW www) return www.isDone;
			if (wait is Coroutine other) return other.m_Done;
			if (wait is AsyncOperation op) return op.isDone;
			return co.m_Frame < Time.frameCount;
		}

		// Stops the owner's coroutines: all (match null), or those started from that IEnumerator, Coroutine or method name.
		internal static void StopCoroutines(MonoBehaviour mb, object match)
		{
			foreach (Coroutine co in s_Coroutines)
				if (co.m_Owner == (object)mb && (match == null || co == match || co.m_Routine == match || (match is string s && co.m_Name == s))) co.m_Done = true;
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
		{
			s_Invokes.Add(new Invocation { target = mb, method = method, at = Time.time + delay, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			s_Invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			return s_Invokes.Exists(i => i.target == (object)mb && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in s_Invokes.ToArray())
			{
				if (inv.target.m_Destroyed)
				{
					s_Invokes.Remove(inv);
					continue;
				}
				if (inv.at > Time.time || !s_Invokes.Contains(inv)) continue;
				if (inv.repeat > 0f) inv.at += inv.repeat;
				else s_Invokes.Remove(inv);
				if (!Call(inv.target, inv.method, null)) Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
			}
		}

		// ---- WWW ----

		internal static void AddLoad(WWW www) { s_Loads.Add(www); }
		internal static void RemoveLoad(WWW www) { s_Loads.Remove(www); }

		// ---- Instantiate ----

		// Clones the hierarchy and the components' fields; references to objects inside the original tree point at
		// their clones, others are kept. Returns the clone of root, or of the component asked for.
		internal static Object Clone(GameObject root, Component asked)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CloneTree(root, map, pairs);
			copy.name = root.name + "(Clone)";
			Transform from = root.transform, to = copy.transform;
			to.localPosition = from.position;
			to.localRotation = from.rotation;
			foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, p.Key.GetType(), map);
			List<GameObject> tree = new List<GameObject>();
			Flatten(copy, tree);
			foreach (GameObject g in tree) s_Objects.Add(g);
			foreach (KeyValuePair<Component, Component> p in pairs) if (p.Value is MonoBehaviour mb) s_Behaviours.Add(mb);
			if (copy.activeInHierarchy) Activate(copy);
			return asked == null ? copy : (Object)map[asked];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, true);
			dst.m_IsAsset = false;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.tag = src.tag;
			dst.layer = src.layer;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.m_GameObject = dst;
				dst.m_Components.Add(d);
				if (c is Behaviour b) ((Behaviour)d).enabled = b.enabled;
				map[c] = d;
				pairs.Add(new KeyValuePair<Component, Component>(c, d));
			}
			foreach (Transform child in src.transform.m_Children)
			{
				GameObject cd = CloneTree(child.m_GameObject, map, pairs);
				cd.transform.m_Parent = dst.transform;
				dst.transform.m_Children.Add(cd.transform);
			}
			return dst;
		}

		// Copies the instance fields the class declares below the engine's script bases; [NonSerialized] fields and
		// delegates are left as the constructor made them, as the engine leaves what it does not serialize.
		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
		{
			// Private fields without SerializeField are copied here too, and so are readonly
			// fields. Unity's Instantiate carries over only the fields its serializer writes, and
			// those others keep what the constructor and field initializers gave.
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					object value = f.GetValue(src);
					if (!IsOwnState(value)) f.SetValue(dst, CloneValue(value, map));
				}
		}

		// Dictionaries, sets, queues and the like are the object's working state: the clone keeps the ones its
		// constructor made (arrays and lists are copied).
		static bool IsOwnState(object value)
		{
			if (!(value is IEnumerable) || value is string || value is Array) return false;
			Type type = value.GetType();
			return (type.Namespace ?? "").StartsWith("System.Collections") && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
		}

		static object CloneValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) return value;
			object known;
			if (map.TryGetValue(value, out known)) return known;
			if (value is Object) return value;
			Type type = value.GetType();
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (object item in (IList)value) copy.Add(CloneValue(item, map));
				return copy;
			}
			// Through the map, each instance of a serializable class is copied once and shared by
			// every field that pointed at it. Unity's serializer copies such classes by value, so
			// two fields that share one instance get separate copies there.
			if (type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly && type.Assembly != typeof(Host).Assembly)
			{
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
				map[value] = copy;
				CopyFields(value, copy, type, map);
				return copy;
			}
			return value;
		}
	}
}
