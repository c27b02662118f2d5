// Stand-in for Unity's Animator (engine not available): no animation is played; parameters and the last state
// asked for are kept. The default clip's one animation event (eventFunction with eventParameter, eventTime seconds
// after the object becomes active) is sent to the object's scripts as the engine does.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
		string m_State;
		public string eventFunction, eventParameter;
		public float eventTime;
		float m_Played = -1f;
		static readonly List<Animator> s_All = new List<Animator>();

		static Animator() { Host.AfterUpdate += Tick; }
		public Animator() { s_All.Add(this); }

		static void Tick()
		{
			s_All.RemoveAll(a => a.m_Destroyed);
			foreach (Animator a in s_All.ToArray())
			{
				if (!a.enabled || a.m_GameObject == null || !a.m_GameObject.Live) { a.m_Played = -1f; continue; }
				if (a.m_Played < 0f) { a.m_Played = 0f; continue; }
				float before = a.m_Played;
				a.m_Played += Time.deltaTime;
				if (!string.IsNullOrEmpty(a.eventFunction) && before < a.eventTime && a.m_Played >= a.eventTime)
					a.m_GameObject.SendMessage(a.eventFunction, a.eventParameter, SendMessageOptions.DontRequireReceiver);
			}
		}
		public void SetBool(string name, bool value) { m_Bools[name] = value; }
		public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
		public void SetInteger(string name, int value) { m_Ints[name] = value; }
		public int GetInteger(string name) { int v; return m_Ints.TryGetValue(name, out v) ? v : 0; }
		public void Play(string stateName) { m_State = stateName; }
	}
}
