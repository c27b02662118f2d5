/// <summary>
/// The hero's running: its move state (label "run"), under the name Hero tests it by.
/// </summary>
public class RunState : MoveState
{
    public new const int ID = (int)StateType.MOVE;
}
