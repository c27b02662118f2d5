/// <summary>
/// Gift display kinds; NONE is zero and the rest run one to seven.
/// </summary>
public enum GiftShowType
{
    NONE = 0,
    ZJM,    // 专家罚
    GK,     // 暗黑号角
    JJ,     // 机警之眼
    MYC,    // 魔药碗
    MNC,    // 魔镜
    WJYX,  // 未知阴谋
    GKMSSB, // 顾客麻烦上不封顶
}
