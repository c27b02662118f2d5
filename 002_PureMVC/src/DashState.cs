/*
 * Dash state that turns elapsed time into speed through a configured curve and ends by distance
 * travelled. The owner calls CalculateDashSpeed each frame, adds moved pixels through
 * RefreshDashDis, and polls IsFinish, which compares the covered distance, converted to metres,
 * with the target distance.
 */
using UnityEngine;

public class DashState : State
{
	public new const int ID = (int)StateType.DASH;
	public enum DashProgress
	{
		NONE,
		START_JUMP,
		DASHING,
		FINISH
	}
	
	public enum DashType
	{
		Normal,
		Skill,
		NULL,
	}

	private float        m_PassTime;
	private DashData     m_DashData;
	public DashProgress  m_Progress;
	public float m_TargetY;

	public float m_fDuration;

	public float         m_CurPixelDis;
	public bool m_bNeedUp;

	private float m_TargetDis;

	public DashType m_DashType;

	public DashState(DashData dashData, bool needUp, float targetDis, DashType type = DashType.Normal)
        :base((int)StateType.DASH)
	{
		m_DashType = type;
		m_DashData = dashData;

		m_PassTime = 0f;
		m_Progress = DashProgress.NONE;

		m_TargetY = dashData.targetY;
		m_TargetDis = targetDis;
		m_fDuration = dashData.dashDuration;
		m_bNeedUp = needUp;
	}
	
	/// <summary>
	/// NONE and FINISH have no case, so they yield an empty label.
	/// </summary>
	public override string GetLabel ()
	{
		switch(m_Progress)
		{
		case DashProgress.START_JUMP:
			return "jump_01";
		case DashProgress.DASHING:
			return m_DashType == DashType.Normal ? "glide" : "skill_01";
		}
		
		return string.Empty;
	}
	
	public override void Dispose()
	{
		m_DashData = null;

		m_PassTime = 0f;
		m_Progress = DashProgress.NONE;
	}

	public float passTime
	{
		get
		{
			return m_PassTime;
		}

		set
		{
			m_PassTime = value;
		}
	}

	/// <summary>
	/// Adds this frame's time, then maps it to 0..1 of the duration; for example, duration 0.5 with
	/// 0.25 s passed gives dashCurve(0.5) times dashSpeed, and past 0.5 s the curve's end value
	/// holds.
	/// </summary>
	public float CalculateDashSpeed()
	{
		m_PassTime += Time.deltaTime;
		
		float scale = m_PassTime / m_DashData.dashDuration;
		scale = Mathf.Clamp01(scale);
		
		float fMaxSpeed = m_DashData.dashSpeed;
		
		float dashSpeed = m_DashData.dashCurve.Evaluate(scale) * fMaxSpeed;
		
		return dashSpeed;
	}

	public void RefreshDashDis(float pixelDis)
	{
		m_CurPixelDis += pixelDis;

	}

	public void ResetCurPixelDis()
	{
		m_CurPixelDis = 0f;
	}

	public override bool IsFinish()
	{
		// A target of -1 means the dash never finishes by distance.
		if(m_TargetDis == -1f)
			return false;

		int currDis = GlobalTools.ConvertPixelToMetre(m_CurPixelDis);

		return currDis > m_TargetDis;
	}

	public void ChangeDashDis(float dis)
	{
		m_TargetDis = dis;
	}
}
