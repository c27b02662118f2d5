using System;
using UnityEngine;

public class State
{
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
	
	public AnimationCurve dashCurve;
}

[Serializable]
public class EjectionData
{
	public float ejectionSpeedX;
	public float ejectionSpeedY;
	public AnimationCurve xCurve;
	public AnimationCurve yCurve;
	public float duration;
}
