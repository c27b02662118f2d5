// Stand-in for Unity's Behaviour (engine not available): a component that can be switched on and off; switching a
// script calls its OnEnable/OnDisable when its object is active.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb) Host.EnabledChanged(mb);
			}
		}
	}
}
