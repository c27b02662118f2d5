/*
 * Item categories, each except None tagged with an icon name; only fashion items use a separate
 * icon.
 */


public enum ItemType
{
    None = 0,
    [EnumDescription("IconItem")]
    OpenItem = 1,
    [EnumDescription("IconFashion")]
    FashionItem = 2,
    [EnumDescription("IconItem")]
    BuffItem = 3,
    [EnumDescription("IconItem")]
    ResItem = 4,
    [EnumDescription("IconItem")]
    GiftItem = 5,
}
