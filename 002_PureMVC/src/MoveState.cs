/*
 * Plain running state with the fixed "run" label and default looping.
 */
using UnityEngine;

public class MoveState : State
{
	public MoveState()
        :base((int)StateType.MOVE)
	{
	}
	
	public override string GetLabel()
	{
		return "run";
	}
	
	public override void Dispose()
	{
	}
}
