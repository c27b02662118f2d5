using UnityEngine;
/// <summary>
/// UI窗口类型
/// </summary>
public enum UIWindowType
{
    Normal,//普通类型/后一个窗口隐藏前一个窗口
    MainWindow = Normal,
    Fixed,//固定窗口
    PopUp,//弹出窗口,不隐藏其他任何窗口//一般的弹出窗口都应该有一个屏蔽窗口来屏蔽能被玩家操作的按钮上的鼠标点击事件
}

/// <summary>
/// 窗口打开后的表现方式
/// </summary>
public enum UIWindowShowMode
{ 
    DoNothing,//什么也不做，保持layer本来的模样
    HideOther,//隐藏其他界面
}
/// <summary>
/// UI游戏窗口最终编号
/// </summary>
public enum WindowID
{
    /// <summary>
    /// 无效ID
    /// </summary>
    WindowID_Invaild,
    WindowID_Invalid = WindowID_Invaild,

    /// <summary>
    /// 竞技场“准备界面”（确定参赛人员）
    /// </summary>
    [EnumDescription("AthleticsPreparePanel")]
    WindowID_AthleticsPreparePanel,
    /// <summary>
    /// 竞技场“战斗界面”（对战厮杀）
    /// </summary>
    [EnumDescription("AthleticsMatchPanel")]
    WindowID_AthleticsMatchPanel,
    /// <summary>
    /// 竞分赛“战斗界面”
    /// </summary>
    [EnumDescription("RunWaitingPanel")]
    WindowID_RunWaitingPanel,
    /// <summary>
    /// 游戏主场景窗口
    /// </summary>
    [EnumDescription("MainPanel")]
    WindowID_MainPanel,
    /// <summary>
    /// 游戏登录窗口
    /// </summary>
    [EnumDescription("LoginPanel")]
    WindowID_LoginPanel,
    /// <summary>
    /// 游戏加载窗口
    /// </summary>
    [EnumDescription("LoadingPanel")]
    WindowID_LoadingPanel,
    /// <summary>
    /// 顶部UI
    /// </summary>
    [EnumDescription("TopBarPanel")]
    WindowID_TopBarPanel,
    /// <summary>
    /// 时装商店
    /// </summary>
    [EnumDescription("FashionShopPanel")]
    WindowID_FashionShopPanel,
    /// <summary>
    /// 好友
    /// </summary>
    [EnumDescription("FriendPanel")]
    WindowID_FriendPanel,
    /// <summary>
    /// 抽奖结果
    /// </summary>
    [EnumDescription("LotteryResultPanel")]
    WindowID_LotteryResultPanel,
    /// <summary>
    /// 节头面板
    /// </summary>
    [EnumDescription("LevelPanel")]
    WindowID_LevelPanel,

    /// <summary>
    /// 闯关“准备界面”
    /// </summary>
    [EnumDescription("StagePreparePanel")]
    WindowID_StagePreparePanel,

    /// <summary>
    /// 卡牌操作界面
    /// </summary>
    [EnumDescription("CardOperatePanel")]
    WindowID_CardOperatePanel,
    /// <summary>
    /// 集卡赛结算界面
    /// </summary>
    [EnumDescription("LevelResultPanel")]
    WindowID_LevelResultPanel,
    /// <summary>
    /// 复活界面
    /// </summary>
    [EnumDescription("RevivePanel")]
    WindowID_RevivePanel,
    /// <summary>
    /// 卡牌图鉴界面
    /// </summary>
    [EnumDescription("AlbumCardPanel")]
    WindowID_AlbumCardPanel,
    /// <summary>
    /// 关卡选择界面
    /// </summary>
    [EnumDescription("SelectMapPanel")]
    WindowID_SelectMapPanel,
    /// <summary>
    /// 弹出文字提示
    /// </summary>
    [EnumDescription("PopupTextTipsPanel")]
    WindowID_PopupTextTipsPanel,
    /// <summary>
    /// 暂停界面
    /// </summary>
    [EnumDescription("PausePanel")]
    WindowID_PausePanel,
    /// <summary>
    /// 等待界面，请稍候
    /// </summary>
    [EnumDescription("WaitPanel")]
    WindowID_WaitPanel,


    /// <summary>
    /// 创建角色界面
    /// </summary>
    [EnumDescription("SelectRolePanel")]
    WindowID_SelectRolePanel,
    /// <summary>
    /// 卡牌详情界面
    /// </summary>
    [EnumDescription("CardDetailPanel")]
    WindowID_CardDetailPanel,

    /// <summary>
    /// 消费弹窗
    /// </summary>
    [EnumDescription("ExpensePopPanel")]
    WindowID_ExpensePopPanel,

    /// <summary>
    /// 卡牌升级界面
    /// </summary>
    [EnumDescription("CardUpgradePanel")]
    WindowID_CardUpgradePanel,

    /// <summary>
    /// 卡牌合成界面
    /// </summary>
    [EnumDescription("CardCombinePanel")]
    WindowID_CardCombinePanel,

    /// <summary>
    /// GM操作界面
    /// </summary>
    [EnumDescription("GMPanel")]
    WindowID_GMPanel,
    /// <summary>
    /// 商店界面
    /// </summary>
    [EnumDescription("ShopPanel")]
    WindowID_ShopPanel,
    /// <summary>
    /// 角色升级界面
    /// </summary>
    [EnumDescription("RoleUpLvPanel")]
    WindowID_RoleUpLvPanel,

    /// <summary>
    /// 商店提示界面
    /// </summary>
    [EnumDescription("ShopTipPanel")]
    WindowID_ShopTipPanel,
    /// <summary>
    /// 排行榜界面
    /// </summary>
    [EnumDescription("RankPanel")]
    WindowID_RankPanel,
    /// <summary>
    /// 排行榜详情界面
    /// </summary>
    [EnumDescription("RankDetailPanel")]
    WindowID_RankDetailPanel,
    /// <summary>
    /// 超级邮箱
    /// </summary>
    [EnumDescription("EmailPanel")]
    WindowID_EmailPanel,

    /// <summary>
    /// 账户升级
    /// </summary>
    [EnumDescription("AccountUpgradePanel")]
    WindowID_AccountUpgradePanel,

    /// <summary>
    /// 活动界面
    /// </summary>
    [EnumDescription("ActivityPanel")]
    WindowID_ActivityPanel,

    /// <summary>
    /// 无尽模式界面
    /// </summary>
    [EnumDescription("EndlessPanel")] 
    WindowID_EndlessPanel,
    /// <summary>
    /// 提示游戏内操作界面
    /// </summary>
    [EnumDescription("SceneTipTextPanel")]
    WindowID_SceneTipTextPanel,
    /// <summary>
    /// 复活
    /// </summary>
    [EnumDescription("FriendRePanel")]
    WindowID_FriendRePanel,
    /// <summary>
    /// 竞技界面
    /// </summary>
    [EnumDescription("AthleticsPanel")]
    WindowID_AthleticsPanel,
    /// <summary>
    /// 竞技结算界面
    /// </summary>
    [EnumDescription("AthleticsResultPanel")]
    WindowID_AthleticsResultPanel,
    /// <summary>
    /// 登陆界面
    /// </summary>
    [EnumDescription("SignInPanel")]
    WindowID_SignInPanel,

    /// <summary>
    /// 领奖界面
    /// </summary>
    [EnumDescription("GetAwardPanel")]
    WindowID_GetAwardPanel,

    /// <summary>
    /// 竞技日志界面
    /// </summary>
    [EnumDescription("AthleticsLogPanel")]
    WindowID_AthleticsLogPanel,

    /// <summary>
    /// 选项界面
    /// </summary>
    [EnumDescription("OptionPanel")]
    WindowID_OptionPanel,

    /// <summary>
    /// 公告界面
    /// </summary>
    [EnumDescription("NoticePanel")]
    WindowID_NoticePanel,

    /// <summary>
    /// VIP信息界面
    /// </summary>
    [EnumDescription("VipPanel")]
    WindowID_VipPanel,

    /// <summary>
    /// 引导界面
    /// </summary>
    [EnumDescription("GuidePanel")]
    WindowID_GuidePanel,
    /// <summary>
    /// 抽卡界面
    /// </summary>
    [EnumDescription("LotteryCardPanel")]
    WindowID_LotteryCardPanel,

    /// <summary>
    /// 关卡模式界面
    /// </summary>
    [EnumDescription("UI_StageZonePanel")]
    WindowID_UI_StageZonePanel,

    /// <summary>
    /// 第二关卡模式界面
    /// </summary>
    [EnumDescription("UI_StageListPanel")]
    WindowID_UI_StageListPanel,

    /// <summary>
    /// 二次确认界面
    /// </summary>
    [EnumDescription("AffirmPanel")]
    WindowID_AffirmPanel,

    /// <summary>
    /// 冒险赛准备界面
    /// </summary>
    [EnumDescription("AdventurePreparePanel")]
    WindowID_AdventurePreparePanel,

    /// <summary>
    /// 充值界面
    /// </summary>
    [EnumDescription("RechargePanel")]
    WindowID_RechargePanel,

    /// <summary>
    /// 加载读取界面
    /// </summary>
    [EnumDescription("ResourceLoadPanel")]
    WindowID_ResourceLoadPanel,

    /// <summary>
    /// 失败界面
    /// </summary>
    [EnumDescription("FailResultPanel")]
    WindowID_FailResultPanel,

    /// <summary>
    /// 排行规则界面
    /// </summary>
    [EnumDescription("RankRulePanel")]
    WindowID_RankRulePanel,

    /// <summary>
    /// 星星奖励界面
    /// </summary>
    [EnumDescription("StarRewardPanel")]
    WindowID_StarRewardPanel,

    /// <summary>
    /// 关卡准备界面
    /// </summary>
    [EnumDescription("LevelPreparePanel")]
    WindowID_LevelPreparePanel,

    /// <summary>
    /// 昵称界面
    /// </summary>
    [EnumDescription("AccountNamePanel")]
    WindowID_AccountNamePanel,

    /// <summary>
    /// 幸运转盘
    /// </summary>
    [EnumDescription("DialPanel")]
    WindowID_DialPanel,

    /// <summary>
    /// 成就提示
    /// </summary>
    [EnumDescription("AchieveTipsPanel")]
    WindowID_AchieveTipsPanel,

    /// <summary>
    ///公会赛结算
    /// </summary>
    [EnumDescription("GuildResultPanel")]
    WindowID_GuildResultPanel,

    /// <summary>
    /// 道具界面
    /// </summary>
    [EnumDescription("AdviceItemPanel")]
    WindowID_AdviceItemPanel,

    /// <summary>
    /// 金币不足界面
    /// </summary>
    [EnumDescription("NomoneyPanel")]
    WindowID_NomoneyPanel,

    /// <summary>
    /// 新手采集领奖界面
    /// </summary>
    [EnumDescription("GetGiftAwardPanel")]
    WindowID_GetGiftAwardPanel,
    /// <summary>
    /// 新手礼物界面
    /// </summary>
    [EnumDescription("GiftPanel")]
    WindowID_GiftPanel,
    /// <summary>
    /// 商城礼物界面
    /// </summary>
    [EnumDescription("ShopGiftPanel")]
    WindowID_ShopGiftPanel,

    /// <summary>
    /// 相册界面
    /// </summary>
    [EnumDescription("AlbumPhoto")] 
    WindowID_AlbumPhoto,
    /// <summary>
    /// 相册欣赏界面
    /// </summary>
    [EnumDescription("AlbumPhotoEnjoyPanel")]
    WindowID_AlbumPhotoEnjoyPanel,
    /// <summary>
    /// 相册领取界面
    /// </summary>
    [EnumDescription("AlbumPhotoGainPanel")]
    WindowID_AlbumPhotoGainPanel,
    /// <summary>
    /// 图鉴解锁界面
    /// </summary>
    [EnumDescription("UnlockCard")]
    WindowID_UnlockCard,

}
