/// <summary>
/// Resource kinds one to nine. Most carry an icon name, while None, Star, Item and CJD carry no
/// description.
/// </summary>
public enum ResEnum
{
    None = 0,
    [EnumDescription("main_icon_coin")]
    Gold = 1,
    [EnumDescription("main_icon_diamond")]
    Diamond = 2,
    [EnumDescription("global_icon_crystal")]
    RedDiamond = 3,
    [EnumDescription("main_icon_power")]
    Tili = 4,
    Star = 5,
    [EnumDescription("main_icon_rmb")]
    Rmb = 6,
    [EnumDescription("carditem")]
    Card = 7,
    Item = 8,
    CJD = 9,
    RES_GOLD = Gold,
    RES_DIAMOND = Diamond,
    RMB = Rmb,
}
