/*
 * Base state holding an id and the animation it drives, plus the serialised tuning data that the
 * movement states read. By default a state loops forever and never finishes; subclasses override
 * the label, finish and loop checks.
 */
using System;
using UnityEngine;

public class State
{
	public const int STATE_STAND = (int)StateType.STAND;
	public const int STATE_MOVE = (int)StateType.MOVE;
	public const int STATE_JUMP = (int)StateType.JUMP;
	public const int STATE_FALL = (int)StateType.FALL;
	public const int STATE_DASH = (int)StateType.DASH;
	public const int STATE_RIDING = (int)StateType.RIDING;
	public const int STATE_ATTACK = (int)StateType.ATTACK;
	/// <summary>
	/// The fly-off id is the ejection state's id.
	/// </summary>
	public const int STATE_FLY_OFF = (int)StateType.EJECTION;
	public const int STATE_DEAD = (int)StateType.DEAD;
	private int m_Id;
	
	protected AnimationObject m_Ani;
	
	public State(int id)
	{
		m_Id = id;
	}

	public int ID
	{
		get
		{
			return m_Id;
		}
	}

	public virtual string GetLabel()
	{
		return string.Empty;
	}

	public virtual void Dispose()
	{
	}

	/// <summary>
	/// Must be called before any IsFinish check that relies on m_Ani, such as AttackState's.
	/// </summary>
	public virtual void Apply(AnimationObject ani)
	{
		m_Ani = ani;
	}
	
	public virtual bool IsFinish()
	{
		return false;
	}

	public virtual bool IsLoop()
	{
		return true;
	}
}

[Serializable]
public class JumpData
{
	public float jumpSpeed;
	public float airJumpSpeed;
	public float attenuation;
}

[Serializable]
public class FallData
{
	public float fallSpeed;
	public float accelerate;
}

[Serializable]
public class DashData
{
	public float targetY;
	public float dashSpeed;
	public float dashDuration;
	
	/// <summary>
	/// Sampled from 0 to 1 over dashDuration and scaled by dashSpeed.
	/// </summary>
	public AnimationCurve dashCurve;
}

[Serializable]
public class EjectionData
{
	public float ejectionSpeedX;
	public float ejectionSpeedY;
	public AnimationCurve xCurve;
	public AnimationCurve yCurve;
	/// <summary>
	/// Seconds over which both curves run from 0 to 1.
	/// </summary>
	public float duration;
}
