/*
 * Ejection state that throws the object along separate x and y curves for a fixed duration. The
 * constructor fixes a per-type speed scale. Each CalculateEjectionSpeed call advances time and
 * yields both speeds, and IsFinish compares that same time with the duration.
 */
using UnityEngine;

public class EjectionState : State
{
	public new const int ID = (int)StateType.EJECTION;
	public enum EjectionProgress
	{
		NONE,
		EJECTION_UP,
		EJECTION_DOWN,
		FINISH
	}

	public enum EjectionType
	{
		DEAD,
		FALL_DEAD,
		BUBBLE_GUM,
		CANNON,
		/// <summary>
		/// REBOUND shares DEAD's value, so it gets DEAD's label, non-looping flag and speed scale.
		/// </summary>
		REBOUND = DEAD,
	}
	
	private float        m_PassTime;
	private EjectionData m_EjectionData;
	public EjectionProgress m_Progress;
	private EjectionType m_EjectionType;
	private Vector2 m_CurSpeedScale;

	public EjectionState(EjectionData ejectionData, EjectionType ejectionType)
        :base((int)StateType.EJECTION)
	{
		m_EjectionType = ejectionType;
		m_EjectionData = ejectionData;
		
		m_CurSpeedScale = GetEjectionScale();
		
		m_Progress = EjectionProgress.NONE;
	}
	
	public override string GetLabel ()
	{
		switch(m_EjectionType)
		{
		case EjectionType.DEAD:
		case EjectionType.FALL_DEAD:
			return "dead_01";
		default:
			return "jump_02";
		}
	}

	public override bool IsLoop()
	{
		switch(m_EjectionType)
		{
		case EjectionType.DEAD:
		case EjectionType.FALL_DEAD:
			return false;
		default:
			return true;
		}
	}
	
	/// <summary>
	/// Example: duration 1, 0.5 s passed and CANNON type give an xSpeed of xCurve(0.5) times
	/// ejectionSpeedX times 1.5.
	/// </summary>
	public void CalculateEjectionSpeed(out float xSpeed, out float ySpeed)
	{
		m_PassTime += Time.deltaTime;

		float scale = m_PassTime / m_EjectionData.duration;
		scale = Mathf.Clamp01(scale);

		xSpeed = m_EjectionData.xCurve.Evaluate(scale) * m_EjectionData.ejectionSpeedX * m_CurSpeedScale.x;
		ySpeed = m_EjectionData.yCurve.Evaluate(scale) *  m_EjectionData.ejectionSpeedY * m_CurSpeedScale.y;
	}

	/// <summary>
	/// Time only advances in CalculateEjectionSpeed, so this stays false until that method has run
	/// past the duration.
	/// </summary>
	public override bool IsFinish()
	{
		return  m_PassTime > m_EjectionData.duration;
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

	public EjectionType GetEjectionType()
	{
		return m_EjectionType;
	}

	/// <summary>
	/// DEAD slows both axes and CANNON speeds up only x; the constructor computes this once and
	/// keeps the result.
	/// </summary>
	public Vector2 GetEjectionScale()
	{
		
		Vector2 v2TureSpeed = Vector2.one;
		
		switch(m_EjectionType)
		{
		case EjectionType.DEAD:
			v2TureSpeed.Set(0.7f, 0.8f);
			break;
		case EjectionType.FALL_DEAD:
		case EjectionType.BUBBLE_GUM:
			v2TureSpeed.Set(1f,1f);
			break;
		case EjectionType.CANNON:
			v2TureSpeed.Set(1.5f,1f);
			break;		
		}
		
		return v2TureSpeed;
	}
}
