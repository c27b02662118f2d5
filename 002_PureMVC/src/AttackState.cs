/*
 * Attack state; the owning object steps its progress field each frame.
 */
using UnityEngine;

public class AttackState : State
{
	public enum AttackProgress
	{
		NONE,
		START_ATTACK,
		END_ATTACK,
		FINISH
	}
	
	public AttackProgress m_Progress;

	public AttackState()
        :base((int)StateType.ATTACK)
	{
		m_Progress = AttackProgress.NONE;
	}
	
	public override string GetLabel()
	{
		return "attack";
	}
	
	public override void Dispose()
	{
	}

	/// <summary>
	/// True once an applied, non-looping animation has played to the end; true at once when no
	/// animation is applied or Loop is set.
	/// </summary>
	public override bool IsFinish()
	{
		if(m_Ani != null && !IsLoop())
		{
			return m_Ani.IsPlayEnd();
		}
		
		return true;
	}

	public override bool IsLoop()
	{
		return Loop;
	}

	public bool Loop{ get; set; }
}
