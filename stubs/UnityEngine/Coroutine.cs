// Stand-in for Unity's coroutine types (engine not available): what a coroutine may yield and the handle of a running
// one. Host steps them once a frame: after a null one frame later, after WaitForSeconds when the scaled time has
// passed, after a WWW, AsyncOperation or Coroutine when that is done; a yielded IEnumerator runs nested.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal readonly string m_Name;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_Frame;
		internal float m_ResumeAt;
		internal bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_Name = name;
			m_Stack.Push(routine);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal AsyncOperation(bool done) { isDone = done; }
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
	}
}
