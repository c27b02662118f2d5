/*
 * Dead state that picks its animation by death type and reports finished a fixed time after
 * polling starts.
 */
using UnityEngine;

public class DeadState : State
{
	private DEAD_TYPE m_DeadType;
	private float     m_PassTime;
	private bool      m_bIsLoop;

	public DeadState(DEAD_TYPE deadType = DEAD_TYPE.COLLISTION_DEAD, bool bLoop=false)
        :base((int)StateType.DEAD)
	{
		m_DeadType = deadType;
		m_PassTime = 0f;
		m_bIsLoop  = bLoop;
	}
	
	public override string GetLabel()
	{
		switch(m_DeadType)
		{
		case DEAD_TYPE.COLLISTION_DEAD:
		return "dead_01";
		case DEAD_TYPE.TREAD_DEAD:
		return "dead_02";
		case DEAD_TYPE.FALL_DEAD:
		return "dead_02";
		}
		
		return "dead_01";
	}

	/// <summary>
	/// Each call adds the frame time, so polling once per frame finishes it after just over two
	/// seconds.
	/// </summary>
	public override bool IsFinish()
	{
		m_PassTime += Time.deltaTime;
		return m_PassTime > 2f;
	}

	public override void Dispose()
	{
	}

	public float passTime
	{
		get
		{
			return m_PassTime;
		}
	}

	public override bool IsLoop()
	{
		return m_bIsLoop;
	}
}
