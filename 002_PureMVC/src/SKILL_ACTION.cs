/// <summary>
/// Events reported to skills during a run. They are numbered implicitly from zero in declared
/// order, so inserting a member shifts every later value.
/// </summary>
public enum SKILL_ACTION
{
    SECOND_JUMP_BEGIN = 0,          // 开始二段跳动作
    JUMP_AIR = SECOND_JUMP_BEGIN,   // jump in the air: the second jump begins
    JUMPCOUNT_OVER,                 // 跳跃次数结束
    AFTER_JUMPCOMPLETE,             // 完成跳跃以后
    FALL_CLIFF,                     // 跌落悬崖
    COLLITION_HURT,                 // 与其他物体碰撞伤害
    KILL_BUILDING,                  // kill 建筑
    KILL_ENEMY,                     // kill 敌人
    BLOCK_DEAD,                     // 碰撞死亡
    EJECTION_END,                   // 抛射结束
    ALLREADY_DEAD,                  // 已经死亡
    RUNNING,                        // 奔跑中
    ADD_LADY_SHIELD,                // 角色添加盾
    REMOVE_LADY_SHIELD,             // 角色移除盾
    SKATEBOARD_FIREBALL,            // 滑板填满火球
    EAT_SKATEBOARD_ITEM,            // 吃滑板上的待吃物资
    ABORT_TIME_DASH,                // 舍弃受击时间之错法术值(如：蛙人转变加速结束之时)
    ZOMBIE_KILL_ENEMY,              // 僵尸杀死敌人
    MOUSE_DOWN,                     // 点击屏幕
    /// <summary>
    /// The last member, valued eighteen; appending after it leaves earlier numbers unchanged.
    /// </summary>
    SECOND_JUMP_TOP,                // 处于二段跳的最高点
}
