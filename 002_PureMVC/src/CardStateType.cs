/// <summary>
/// Card ownership progress, from locked at zero to unlocked and owned.
/// </summary>
public enum CardStateType
{
    Lock = 0,
    Unlock,
    Own,
    // names the card view uses: an unlocked card not yet combined shows locked, an owned card unlocked
    Locked = Unlock,
    Unlocked = Own,
}
