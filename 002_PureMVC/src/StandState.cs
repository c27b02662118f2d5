using UnityEngine;

public class StandState : State
{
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
