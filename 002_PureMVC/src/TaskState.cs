public enum TaskState
{
    None = 0,
    UnCompleted = 1,        //未完成
    Completed = 2,          //已完成
    GotReward = 3,          //已领取奖励
}
