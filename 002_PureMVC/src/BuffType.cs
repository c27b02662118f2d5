/// <summary>
/// Buff kinds numbered from one, so zero matches no member.
/// </summary>
public enum BuffType
{
    MAGNET = 1,
    INVINCIBLE,
    SHIELD,
}
