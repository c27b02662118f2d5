/*
 * Jump state that starts at a ground or air jump speed and loses speed each frame by a fixed
 * attenuation.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class JumpState : State
{
	public new const int ID = (int)StateType.JUMP;
	public enum JumpProgress
	{
		JUMP_UP,
		JUMP_DOWN,
	}

	private JumpData   m_JumpData;
	private bool       m_bAirJump;
	public JumpProgress m_Progress;
	
	private float      m_JumpSpeed;
	
	public bool        m_bPlayDownAni;

	public JumpState(JumpData jumpData, float moveSpeed, bool bAirJump = false)
        :base((int)StateType.JUMP)
	{
		m_JumpData = jumpData;
		m_bAirJump = bAirJump;
		m_Progress = JumpProgress.JUMP_UP;
		
		m_bPlayDownAni = false;

		m_JumpSpeed = bAirJump ? m_JumpData.airJumpSpeed : m_JumpData.jumpSpeed;
	}
	
	/// <summary>
	/// The rising phase uses a different clip for air jumps; the falling phase always uses
	/// "jump_02".
	/// </summary>
	public override string GetLabel()
	{
		string label = string.Empty;
		
		switch(m_Progress)
		{
		case JumpProgress.JUMP_UP:
			label = bAirJump ? "jump_03" : "jump_01";
			break;
		case JumpProgress.JUMP_DOWN:
			label = "jump_02";
			break;
		}
		
		return label;
	}
	
	public override void Dispose()
	{
		m_JumpData = null;
	}

	/// <summary>
	/// Loops only once the owner sets m_bPlayDownAni.
	/// </summary>
	public override bool IsLoop()
	{
		if(m_bPlayDownAni)
			return true;

		return false;
	}

	public bool bAirJump
	{
		get
		{
			return m_bAirJump;
		}
	}

	/// <summary>
	/// Example: jumpSpeed 10, attenuation 20, scale 1 and 0.05 s give a speed of 9; later calls
	/// keep lowering it below zero.
	/// </summary>
	public float CalculateJumpSpeed(float scale)
	{
		m_JumpSpeed -= m_JumpData.attenuation * Time.deltaTime * scale;
		
		return m_JumpSpeed;
	}
}
