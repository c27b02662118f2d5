/// <summary>
/// Numbered statistic kinds, each tagged through EnumDescription with an icon key string; values
/// start at 1, so a default 0 value matches no named member.
/// </summary>
public enum StatisticsType
{
    [EnumDescription("taskicon_21")]
    MAGNET_SECONDS = 1,
    [EnumDescription("taskicon_22")]
    SHIELD_SECONDS = 2,
    [EnumDescription("taskicon_05")]
    DASH_DISTANCE = 3,
    [EnumDescription("taskicon_02")]
    KILL_NORMAL_ENEMY = 4,
    [EnumDescription("taskicon_03")]
    KILL_SPINE_ENEMY = 5,
    [EnumDescription("taskicon_01")]
    HIT_BUILDING = 6,
    [EnumDescription("taskicon_19")]
    KILL_OBSTACLE_BUILDING = 7,
    [EnumDescription("taskicon_18")]
    KILL_FLY_ENEMY = 8,
    [EnumDescription("taskicon_17")]
    KILL_SKY_ENEMY = 9,
    [EnumDescription("taskicon_06")]
    PICK_MAGNET = 10,
    [EnumDescription("taskicon_07")]
    PICK_DASH = 11,
    [EnumDescription("taskicon_04")]
    PICK_SHIELD = 12,
    [EnumDescription("taskicon_12")]
    PICK_RIDING = 13,
    [EnumDescription("taskicon_28")]
    GLIDE = 14,
    [EnumDescription("taskicon_08")]
    AIR_JUMP = 15,
    [EnumDescription("taskicon_05")]
    RUN_DISTANCE = 16,
    [EnumDescription("taskicon_09")]
    PICK_GOLD = 17,
    [EnumDescription("taskicon_10")]
    PICK_GAIN = 18,
    [EnumDescription("taskicon_24")]
    USE_OPEN_ITEM = 19,
    [EnumDescription("taskicon_11")]
    ENTER_REWARD = 20,
    [EnumDescription("taskicon_25")]
    USE_MAGNET_ITEM = 21,
    [EnumDescription("taskicon_26")]
    USE_ROCKET_ITEM = 22,
    [EnumDescription("taskicon_27")]
    USE_REDUCE_ITEM = 23,
    [EnumDescription("taskicon_28")]
    USE_DELAY_TIME_ITEM = 24,
    [EnumDescription("taskicon_29")]
    USE_LEVEL_UP_ITEM = 25,
    [EnumDescription("taskicon_13")]
    SCORE_GET = 26,
    [EnumDescription("taskicon_14")]
    HIT_TELEPHONE_BOOTH = 27,
    [EnumDescription("taskicon_15")]
    HIT_MAIL_BOX = 28,
    [EnumDescription("taskicon_16")]
    HIT_POWDERKEG = 29,
    [EnumDescription("taskicon_20")]
    KILL_ENEMY = 30,           //消灭敌人
    [EnumDescription("taskicon_29")]
    USE_DOUBLE_GOLD = 31,       //使用双倍金币
    [EnumDescription("taskicon_19")]
    KILL_SPINE_BOX = 32,        // 破坏障碍物箱子
    [EnumDescription("taskicon_30")]
    KILL_FENCE = 33,         //破坏障碍物栅栏
}
