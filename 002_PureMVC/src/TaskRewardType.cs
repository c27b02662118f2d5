public enum TaskRewardType {
    None = 0,
    Gold = 1,           //金币
    Diamond = 2,    //钻石
    Card = 3,   //卡牌
    Star = 4,   //星星
    Item = 5,   //道具
    Achievement = 6,    //成就
}
