/*
 * Riding state with the fixed "riding_01" label and the default looping, never-finishing
 * behaviour.
 */
using UnityEngine;

public class RidingState : State
{
	public new const int ID = (int)StateType.RIDING;
	public RidingState()
        :base((int)StateType.RIDING)
	{
	}
	
	public override string GetLabel()
	{
		return "riding_01";
	}
	
	public override void Dispose()
	{
	}
}
