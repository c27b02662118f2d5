/// <summary>
/// The state ids as BaseObject switches on them; each value is the StateType id of that state.
/// </summary>
public enum BaseObjectStateConfig
{
    STAND_STATE = (int)StateType.STAND,
    MOVE_STATE = (int)StateType.MOVE,
    DASH_STATE = (int)StateType.DASH,
    DEAD_STATE = (int)StateType.DEAD,
    EJECTION_STATE = (int)StateType.EJECTION,
    ATTACK_STATE = (int)StateType.ATTACK,
    RIDING_STATE = (int)StateType.RIDING,
}
