/// <summary>
/// Skill kinds with explicit values one to seventeen, plus 99 for dedicated skills. Zero is
/// undefined, and the fixed numbers keep their meaning if members are reordered.
/// </summary>
public enum SKILL_TYPE
{   // 技能类型
    GAIN = 1,           // 强化
    BULLET = 2,         // 子弹型
    MAGNET = 3,         // 吸铁石
    FLY = 4,            // 飞起来,持续时间内无敌并可以随时跳下来
    SHEILD = 5,         // 护盾,可抵挡一次伤害不死
    INVINCIBLE = 6,     // 无敌
    TIME_CREATE_ITEM = 7,       // 本技能的收集方式是通过间断的时间来收集，所以UI上的显示也会是基于时间的变动而非具体个数。
    OPRATE = 8,                 // 按键使用技能
    HELP = 9,
    TIMESHOOT = 10,		        // 使用时长射击
    JUMPCOUNT = 11,		        // 使用跳跃次数规定
    TIMESHEILD = 12,		    // 持续时间护盾
    TIME_SPAN_SHEILD = 13,		// 间隔时间护盾
    JUMP_COMPLETE = 14,		    // 跳跃成功次数计数
    KILL_SCORE_GAIN = 15,		// 杀死怪物获得技能值
    CHANGE_MONSTER = 16,        // 变成物体触发的技能    
    KILL_MONSTER = 17,          // 杀怪的技能 
    /// <summary>
    /// Set apart at 99, so 18 through 98 remain unused.
    /// </summary>
    SPECIAL_SKILL = 99,         // 专用型技能
}
