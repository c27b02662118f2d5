/// <summary>
/// Card ownership progress, from locked at zero to unlocked and owned.
/// </summary>
public enum CardStateType
{
    Lock = 0,
    Unlock,
    Own,
}
