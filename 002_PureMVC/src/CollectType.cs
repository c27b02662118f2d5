/// <summary>
/// Collectible kinds: gold items at zero, then gain items at one.
/// </summary>
public enum CollectType
{
    GOLD_ITEM = 0,
    GAIN_ITEM,
}
