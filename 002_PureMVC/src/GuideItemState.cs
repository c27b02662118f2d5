/// <summary>
/// Guide step states, from NONE at zero through WAIT, START and FINISH.
/// </summary>
public enum GuideItemState
{
    NONE = 0,
    WAIT,
    START,
    FINISH,
}
