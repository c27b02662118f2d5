/// <summary>
/// Card rarity tiers valued one to six. Each carries a frame sprite name and a second numeric
/// string in its attributes, while None at zero carries neither.
/// </summary>
public enum CardQuality
{
    None = 0,
    [EnumDescription("drawcard_frame_white")]
    [EnumExDescription("11")]
    White = 1,
    [EnumDescription("drawcard_frame_yellow")]
    [EnumExDescription("12")]
    Yellow = 2,
    [EnumDescription("drawcard_frame_purple")]
    [EnumExDescription("13")]
    Purple = 3,
    [EnumDescription("drawcard_frame_blue")]
    [EnumExDescription("14")]
    Blue = 4,
    [EnumDescription("drawcard_frame_red")]
    [EnumExDescription("15")]
    Red = 5,
    [EnumDescription("drawcard_frame_green")]
    [EnumExDescription("16")]
    Green = 6,
    // names the card views use for the two top qualities
    PURPLE = Blue,
    GOLD = Red,
    Gold = Red,
}
