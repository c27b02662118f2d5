/*
 * Standing state with the fixed "stand" label and default looping.
 */
using UnityEngine;

public class StandState : State
{
	public new const int ID = (int)StateType.STAND;
	public StandState()
        :base((int)StateType.STAND)
	{
	}
	
	public override string GetLabel()
	{
		return "stand";
	}
	
	public override void Dispose()
	{
	}
}
