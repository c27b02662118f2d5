/// <summary>
/// Item types in a use-item reply; from TYPE_PROP (ItemType.OpenItem) on, the new count follows.
/// </summary>
public enum UseItemType
{
    TYPE_PROP = 1,
}
