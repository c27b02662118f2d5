public enum TaskType {
    None = 0,
    Stage = 1,              //闯关任务
    Achievement = 2,        //成就任务
    Activity = 3,           //活动任务
    MainLine = 4,           //主线任务
    EveryDay = 5,           //每日任务
    EveryWeek = 6,          //每周任务
}
