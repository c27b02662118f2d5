/// <summary>
/// Effects an item triggers when used. Explicit values one to eleven keep the numbers fixed, and
/// zero matches no member.
/// </summary>
public enum ITEM_EFFECT_TYPE
{   // 道具使用效果类型
    GIFT = 1,                                       // 礼包；不用弹界面
    CLOTHES_PENDANT = 2,                            // 衣服挂件
    HEAD_PENDANT = 3,                               // 头挂件
    HAND_PENDANT = 4,                               // 手挂件
    FOOT_PENDANT = 5,                               // 脚挂件
    OPEN_STAGE = 6,                                 // 开关卡
    BUFF = 7,                                       // BUFF
    ADDPOWER = 8,                                 // 增加体力
    ADDGOLD = 9,                                   // 增加金币
    ADDDIAMOND = 10,                                // 增加钻石
    /// <summary>
    /// A distinct value from ADDDIAMOND at ten, although both comments read alike.
    /// </summary>
    ADDDIAMOND_RED = 11,                                // 增加钻石
}
