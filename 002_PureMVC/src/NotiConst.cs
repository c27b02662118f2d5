/// <summary>
/// Names of the game's own notifications for its PureMVC facade, covering scene loading, the
/// running hero, panels, cards, friends and payments. BaseMediator files each handler under the
/// exact name string and hands a notification only to the handler filed under that name. So each
/// constant's value matters, not its identifier: two constants with one value would reach the same
/// handlers, and a handler keyed by a mistyped literal is never called. Most values repeat their
/// identifier; those that don't are noted where they are declared.
/// </summary>
class NotiConst
{
    public const string START_UP_PUREMVC = "START_UP_PUREMVC"; // 启动整个游戏的puremvc框架
    public const string START_GAME = "START_GAME";         //开始游戏
    public const string CHECK_RES = "CHECK_RES";
    public const string START_LOAD_SCENE = "START_LOAD_SCENE"; // 刷新场景(切换场景)
    public const string SCENE_INIT_COMPLETE = "SCENE_INIT_COMPLETE";   // 场景初始化加载完成
    public const string LOAD_SCENE_COMPLETE = "LOAD_SCENE_COMPLETE";   // 场景完成加载过渡,到了可以显示场景的时候(把界面隐藏,把场景摄像机移动到中央,发送通知可以显示场景了)
    public const string UNLOAD_SCENE = "UNLOAD_SCENE";       // 移除当前场景
    /// <summary>
    /// A string of its own, apart from START_LOAD_SCENE and START_LOAD_BLOCK, so a handler
    /// registered for either of those is not given this one.
    /// </summary>
    public const string START_LOAD_REWARD_BLOCK = "START_LOAD_REWARD_BLOCK"; // 刷新场景(切换场景)
    public const string UPDATE_PRELOAD_PROGRESS = "UPDATE_PRELOAD_PROGRESS"; //预加载进度条
    public const string UPDATE_DOWNLOAD_PROGRESS = "UPDATE_DOWNLOAD_PROGRESS"; //增量更新文件进度条
    public const string PLAY_GUIDE_ANIMATION = "PLAY_GUIDE_ANIMATION"; // 开始播放引导动画
    public const string SKIP_GUIDE_ANIMATION = "SKIP_GUIDE_ANIMATION"; // 跳过引导动画

    /// <summary>
    /// This value and UNREGPANEL_ are the only ones here that end in an underscore, and the
    /// underscore is part of the string a handler is matched against.
    /// </summary>
    public const string REGPANEL_ = "REGPANEL_";
    public const string UNREGPANEL_ = "UNREGPANEL_";
    public const string USE_LEVELITEM = "USE_LEVELITEM"; //使用的道具列表
    public const string START_ADVENTUROUS = "START_ADVENTUROUS"; //开始游戏
    public const string CHANGE_BACKGROUND = "CHANGE_BACKGROUND"; //切换背景
    public const string CHANGE_DAY_AND_NIGHT = "CHANGE_DAY_AND_NIGHT"; //是否切换为白天

    public const string START_ENDLESS = "START_ENDLESS"; //开始无尽
    public const string START_GUILDELEVEL = "START_GUILDELEVEL"; //开始引导关
    /// <summary>
    /// START_LEVEL_RUN and START_PK_RUN are distinct strings, so a handler that starts the run for
    /// one kind of level is not called for the other unless it registers both names.
    /// </summary>
    public const string START_LEVEL_RUN = "START_LEVEL_RUN"; // 开始跑了

    public const string ON_GUIDE_CARD_GET = "ON_GUIDE_CARD_GET";   // 引导关卡里获得卡片

    public const string EXCEPTION_EXIT_LEVEL = "EXCEPTION_EXIT_LEVEL"; // 异常退出


    public const string START_PK_RUN = "START_PK_RUN";  //对战关开始跑了

    public const string ON_DEAD_END_LEVEL = "ON_DEAD_END_LEVEL";// 死亡后流程结束(之后跳结算或到选关界面, 废弃掉, 之前暂时用于测试)

    public const string ON_MOUSE_DOWN = "ON_MOUSE_DOWN";         // 触摸/鼠标按下跳跃/ 滑行
    #region hero
    public const string CREATE_HERO = "CREATE_HERO"; // 创建角色
    public const string CHANGE_HERO_STATE = "CHANGE_HERO_STATE"; // 角色状态改变(跑/跳/滑行)
    public const string CHANGE_HERO_DEAD = "CHANGE_HERO_DEAD"; // 玩家死亡
    public const string START_RIDING = "START_RIDING"; // 开始骑车
    public const string END_RIDING = "END_RIDING"; // 骑车结束
    /// <summary>
    /// The value is REQ_HERO_AIR_JUMP, not REQ_HERO_PASS_JUMP, so a handler registered under the
    /// literal text of the identifier is never reached; register and send through the constant.
    /// </summary>
    public const string REQ_HERO_PASS_JUMP = "REQ_HERO_AIR_JUMP";    // 主角空中跳跃请求
    /// <summary>
    /// Separate from the request above: a mediator that handles REQ_HERO_AIR_JUMP does not receive
    /// this one unless it also registers for ON_HERO_AIR_JUMP.
    /// </summary>
    public const string ON_HERO_AIR_JUMP = "ON_HERO_AIR_JUMP";          // 主角空中有二段跳跃
    #endregion

    #region enemy
    public const string CREATE_ENEMY = "CREATE_ENEMY";           // 创建敌人
    public const string HERO_TREAD_ENEMY = "HERO_TREAD_ENEMY";      // 主角踩到怪
    public const string ENEMY_COLLISION_HERO = "ENEMY_COLLISION_HERO";    // 怪伤害主角
    public const string HIT_TARGET_DEAD = "HIT_TARGET_DEAD";       // 主角撞到某个目标(可能会死),现用于猫头鹰

    public const string FALL_HERO_DEAD = "FALL_HERO_DEAD";        // 掉到下面死掉
    #endregion

    #region other
    public const string START_LOAD_BLOCK = "START_LOAD_BLOCK";     // 开始加载下个block

    /// <summary>
    /// Matching is by exact string, so this value, like REMVOE_FRIEND further down, must be used
    /// with its letters in the order written here.
    /// </summary>
    public const string ENEMY_DESTORY = "ENEMY_DESTORY";        //Enemy销毁
    public const string PICK_ONE_GOLD = "PICK_ONE_GOLD";       //拾取一个金币
    #endregion

    public const string HERO_MOVE_DISTANCE = "HERO_MOVE_DISTANCE"; // 主角移动距离
    public const string REWARD_SCENE_TRIGGER = "REWARD_SCENE_TRIGGER";  // 奖励场景触发(夏日关)
    public const string CHANGE_HERO_DASH_DISTANCE = "CHANGE_HERO_DASH_DISTANCE";  // 修改主角冲刺距离(属性修改)

    // Level Panel
    public const string UPDATE_LEVEL_PANEL_SCORE = "UPDATE_LEVEL_PANEL_SCORE"; // 修改得分
    public const string UPDATE_LEVEL_PANEL_DISTANCE = "UPDATE_LEVEL_PANEL_DISTANCE"; // 修改距离比例
    public const string UPDATE_LEVEL_PANEL_POWER = "UPDATE_LEVEL_PANEL_POWER"; // 修改电量比例
    public const string SHOW_LEVEL_PANEL_FINISH = "SHOW_LEVEL_PANEL_FINISH"; // 关卡结束
    public const string SHOW_LEVEL_PANEL_PROMPT = "SHOW_LEVEL_PANEL_PROMPT"; // 弹出提示
    public const string RECEIVED_REVIVE_SUCCESS = "RECEIVED_REVIVE_SUCCESS"; // 收到复活消息
    public const string HERO_START_REVIVE = "HERO_START_REVIVE";  //英雄开始复活
    public const string KILL_REGION_UNIT = "KILL_REGION_UNIT"; // 区域消灭敌人
    public const string FULL_SCREEN_THUNDER = "FULL_SCREEN_THUNDER";  // 全屏雷击
    public const string KILL_ALL_BRIDGE = "KILL_ALL_BRIDGE";  // 消除所有桥
    public const string HERO_DEAD_ANI_FINISH = "HERO_DEAD_ANI_FINISH"; // 角色死掉动画结束
    public const string STOP_HERO_MOVE = "STOP_HERO_MOVE";  // 展览关停止角色移动
    public const string ADD_EXTRA_POWER = "ADD_EXTRA_POWER"; // 增加额外能量(展览关)
    public const string KILL_NEAREST_UNIT = "KILL_NEAREST_UNIT";  // 消灭离玩家最近的单位(展览关展示)
    public const string UPDATE_LEVEL_PANEL_MISSION_NUM = "UPDATE_LEVEL_PANEL_MISSION_NUM"; //显示任务数量
    public const string UPDATE_ROLE_RESOURCE = "UPDATE_ROLE_RESOURCE"; // 主角资源有变化(金币、钻石)
    /// <summary>
    /// A different string from UPDATE_ROLE_RESOURCE, so a mediator registered for one isn't told of
    /// the other. A mediator that must react to both has to register both names, with its own
    /// handler for each or the same one twice.
    /// </summary>
    public const string UPDATE_ROLE_RESOURCE2 = "UPDATE_ROLE_RESOURCE2"; // 主角资源有变化(金币、钻石)
    public const string UPDATE_POWERTIME = "UPDATE_POWERTIME";
    public const string UPDATE_ITEM_COUNT = "UPDATE_ITEM_COUNT"; // 更新道具

    public const string PUSH_OPEN_ITEM = "PUSH_OPEN_ITEM"; //有道具要获取
    public const string UNPUSH_OPEN_ITEM = "UNPUSH_OPEN_ITEM"; //没有道具要获取

    public const string UPDATE_WJRANK_INFO = "UPDATE_WJRANK_INFO"; // 玩家排名有变化
    public const string PUSH_OPEN_ITEM_WJ = "PUSH_OPEN_ITEM_WJ"; //有道具要获取
    public const string NOPUSE_OPEN_ITEM_WJ = "NOPUSE_OPEN_ITEM_WJ";

    public const string UPDATE_PASSDATA = "UPDATE_PASSDATA"; //通行证数据变化
    public const string UPDATE_REWARD_TIME_END = "UPDATE_REWARD_TIME_END"; // 限时礼包时间倒计时

    public const string SHOW_FLY_ENEMY_WARNING = "SHOW_FLY_ENEMY_WARNING";   // 显示天空敌人的警告
    public const string HIDE_FLY_ENEMY_WARNING = "HIDE_FLY_ENEMY_WARNING";   // 隐藏天空敌人的警告
    public const string SHOW_OR_HIDE_RIDING_CARD = "SHOW_OR_HIDE_RIDING_CARD";   // 显示/隐藏 骑行卡牌状态栏
    public const string FLASH_RIDING_CARD = "FLASH_RIDING_CARD"; // 修改骑行卡牌状态栏为闪烁状态
    public const string SHOW_CARD_FLY_EFFECT = "SHOW_CARD_FLY_EFFECT";   // 显示卡牌使用时的飞行效果
    public const string SHOW_NOCOMTASK_TIP = "SHOW_NOCOMTASK_TIP"; // 显示完成任务的提示

    public const string UPDATE_WJ_GIFTBUTTON = "UPDATE_WJ_GIFTBUTTON";
    public const string APP_PAUSE_OPERATE = "APP_PAUSE_OPERATE";     // 应用暂停操作

    // 卡片管理器
    public const string CARRY_CARD = "CARRY_CARD";      // 向列表中添加一个卡片
    public const string UNCARRY_CARD = "UNCARRY_CARD";    // 从列表中移除一个卡片
    public const string REFRESHCARD = "REFRESHCARD"; // 更新某张卡片
    public const string REFRESH_CARDLIST = "REFRESH_CARDLIST"; // 更新卡牌列表

    // 卡片管理器-》卡片详细信息界面
    public const string CARD_LEVELUP = "CARD_LEVELUP";   //卡牌升级
    public const string CARD_EAT = "CARD_EAT";       // 卡牌吞噬
    public const string CARD_COMBINED = "CARD_COMBINED";// 卡牌合成

    // nomal scene panel
    public const string OPEN_NORMALSCENE = "OPEN_NORMALSCENE";
    public const string CLOSE_NORMALSCENE = "CLOSE_NORMALSCENE";
    /// <summary>
    /// HIDE_NORMALSCENE and SHOW_NORMALSCENE are separate names from OPEN_NORMALSCENE and
    /// CLOSE_NORMALSCENE, so a handler of one pair isn't given the other pair.
    /// </summary>
    public const string HIDE_NORMALSCENE = "HIDE_NORMALSCENE";   // 隐藏
    public const string SHOW_NORMALSCENE = "SHOW_NORMALSCENE";   // 显示/关闭
    public const string NORMAL_SCENE_COMPLETE = "NORMAL_SCENE_COMPLETE"; // 普通场景加载完毕
    public const string UPDATE_SCENE_STARTTIP = "UPDATE_SCENE_STARTTIP"; // 更新主界面的开始游戏提示
    public const string UPDATE_MAIN_GETTIP = "UPDATE_MAIN_GETTIP"; // 更新主界面可领取状态
    public const string UPDATE_GK_GIFTBUTTON = "UPDATE_GK_GIFTBUTTON";
    public const string UPDATE_ACTIVITY_TASKLIST = "UPDATE_ACTIVITY_TASKLIST";//更新活动任务列表
    public const string TASK_REWARDGET = "TASK_REWARDGET";
    public const string UPDATE_ROLELV = "UPDATE_ROLELV"; // 更新主角等级
    public const string UNLOCK_ROLE = "UNLOCK_ROLE"; // 解锁角色
    public const string UPDATE_ROLESELECT = "UPDATE_ROLESELECT";
    public const string UPDATE_USERNAME = "UPDATE_USERNAME"; // 更新用户名

    public const string REFRESH_SHOPITEM = "REFRESH_SHOPITEM";
    public const string FASHION_BUYOK = "FASHION_BUYOK";
    public const string SHOPUPDATE_ITEM = "SHOPUPDATE_ITEM"; 

    public const string UPDATE_RANKLIST = "UPDATE_RANKLIST";  

    public const string UPDATE_EMAIL = "UPDATE_EMAIL";   //更新邮件数据
    public const string UPDATE_EMAILTIP = "UPDATE_EMAILTIP";   //更新邮件数据

    public const string SCENE_SCORE_TIP = "SCENE_SCORE_TIP"; //刷新该场景提示
    public const string UPDATE_PASSCOUNT = "UPDATE_PASSCOUNT"; //更新玩家过关次数

    public const string UPDATE_MAINGIFT = "UPDATE_MAINGIFT";
    public const string UPDATE_FRIENDRAWINFO = "UPDATE_FRIENDRAWINFO";
    public const string REMVOE_FRIEND = "REMVOE_FRIEND";
    public const string UPDATE_FRIENDAPP = "UPDATE_FRIENDAPP";
    public const string UPDATE_FRIPENDAPPLIST = "UPDATE_FRIPENDAPPLIST";
    public const string UPDATE_FRITOG = "UPDATE_FRITOG";
    public const string UPDATE_ADDTIP = "UPDATE_ADDTIP";
    
    public const string ATHLETICS_MATCHOK = "ATHLETICS_MATCHOK";
    /// <summary>
    /// The value ATHLETICS_LOTTERY differs from ProtocolID.S2C_ATHLETICS_LOTTERY, which is 8014, so
    /// the server's lottery reply and this notification go to different handlers.
    /// </summary>
    public const string ATHLETICS_LOTTERY = "ATHLETICS_LOTTERY";
    public const string UPDATE_ATHLETICS_GIFTBUTTON = "UPDATE_ATHLETICS_GIFTBUTTON";
    /** 加载资源 */
    public const string LOAD_RESOURCE = "LOAD_RESOURCE";
    /** 加载完一个资源 */
    public const string LOAD_RESOURCE_COMPLETE = "LOAD_RESOURCE_COMPLETE";
    //打开关闭panel 
    public const string OPEN_PANEL = "OPEN_PANEL"; 
    public const string CLOSE_PANEL = "CLOSE_PANEL"; 
    public const string CLOSE_RUNWAITING = "CLOSE_RUNWAITING"; 

    public const string ADD_ANANOW ="ADD_ANANOW";
    //分享成功
    public const string SDK_SHARE = "SDK_SHARE"; 
    /// <summary>
    /// SDK_SHARE and ANYSDK_SHARE_RESULT are two strings, so listening for one does not deliver the
    /// other.
    /// </summary>
    public const string ANYSDK_SHARE_RESULT = "ANYSDK_SHARE_RESULT";
    //充值
    public const string ANYSDK_PAY = "ANYSDK_PAY";
    public const string ANYSDK_PAYRESULT = "ANYSDK_PAYRESULT";
    // request ids sent to the server after a payment succeeds
    public const string BUYSHOPITEM = "3015";
    public const string BUY_GIFT = "1051";
    public const string BUYROLE = "1017";
    public const string BUYPOWER = "1047";
    //信鸽push
    public const string ANYSDK_XGPUSH = "ANYSDK_XGPUSH";
    public const string ANYSDK_USER_CALLFUNC = "ANYSDK_USER_CALLFUNC";
}
