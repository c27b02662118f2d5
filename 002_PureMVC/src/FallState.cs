/*
 * Fall state whose downward speed grows from a configured start value.
 */
using UnityEngine;

public class FallState : State
{
	public new const int ID = (int)StateType.FALL;
	private FallData m_FallData;
	public bool m_bIsGround;
	float        m_FallSpeed;

	public FallState(FallData fallData)
        :base((int)StateType.FALL)
	{
		m_FallData = fallData;
		m_FallSpeed = m_FallData.fallSpeed;
	}
	
	public override string GetLabel()
	{
		return "jump_02";
	}
	
	public override void Dispose()
	{
		m_FallData = null;
	}
	
	/// <summary>
	/// Subtracts acceleration on each call; for example, accelerate 100, scale 1 and 0.02 s lower
	/// the speed by 2 per frame.
	/// </summary>
	public float CalculateFallSpeed(float scale)
	{
		m_FallSpeed -= m_FallData.accelerate * scale * Time.deltaTime;

		return m_FallSpeed;
	}

	public override bool IsLoop()
	{
		return false;
	}
}
