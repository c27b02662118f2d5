/// <summary>
/// Ids of the states of a scene object (State.ID). DEAD is 8: Balloon tests the dead state by that
/// number.
/// </summary>
public enum StateType
{
    STAND = 0,
    MOVE = 1,
    JUMP = 2,
    FALL = 3,
    DASH = 4,
    RIDING = 5,
    ATTACK = 6,
    EJECTION = 7,
    DEAD = 8,
}
