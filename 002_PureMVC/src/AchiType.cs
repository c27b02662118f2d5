/// <summary>
/// Achievement categories, with NONE at zero as the unset default.
/// </summary>
public enum AchiType
{
    NONE = 0,
    LEADER = 1,
    ITEM = 2,
    TASK = 3,
}
