/*
 * UI settings enums: top bar modes, sound handling, and window backgrounds tagged with image file
 * names.
 */
using UnityEngine;

public enum UITopBarMode
{
    /// <summary>
    /// Unnumbered, so None is 0 and the default value.
    /// </summary>
    None,        //什么都不鸟
    Need,     //完全》_< 都需要
    NeedButNoAdd,//"+"去掉
    NeedButNoHeart,//带***不显示，“+” 保留
}
public enum UISound
{
    None,//归我们管
    Need,
}
public enum UIWindowBackground
{
    /// <summary>
    /// Carries no description, unlike every other background member.
    /// </summary>
    None,
    [EnumDescription("main_bg.jpg")]
    Main_Bg,
    [EnumDescription("drawcard_bg.jpg")]
    DrawCard_Bg,
    [EnumDescription("buyitem_bg.jpg")]
    BuyItem_Bg,
    [EnumDescription("login_bg.jpg")]
    Login_Bg,
    [EnumDescription("athletics_bg.jpg")]
    Athletics_Bg,
    [EnumDescription("cardshop.jpg")]
    CardShop_Bg,
    [EnumDescription("bg_card.jpg")]
    Card_Bg,
    [EnumDescription("map_bg.jpg")]
    Map_Bg,
}
