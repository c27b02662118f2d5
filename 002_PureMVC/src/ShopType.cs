/// <summary>
/// Shop kinds: None at zero, then four categories from one.
/// </summary>
public enum ShopType
{
    None,
    Item,
    Gold,
    Diamond,
    TL,
}
