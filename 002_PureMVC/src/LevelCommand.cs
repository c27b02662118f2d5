/*
 * Runs a level's lifecycle and relays in-run events to whichever level proxy is active. A START_*
 * notification or USE_LEVELITEM picks AdventurousProxy, AthleticsProxy, EndlessProxy or
 * GuideLevelProxy and stores it in the static m_Proxy. Every later event, from scene load through
 * input, kills, death and revive, is forwarded to that stored proxy. The field is static because
 * PureMVC builds a new LevelCommand for each notification, so an instance field would be empty on
 * the next event.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;

class LevelCommand : SimpleCommand
{
    /// <summary>
    /// Holds the proxy chosen by the last START_* or USE_LEVELITEM. Nothing in this command clears
    /// it, so it keeps pointing at the last level proxy after a level ends. Every case except the
    /// START_* cases, USE_LEVELITEM and the last two dereferences it with no null check, so one of
    /// those must have run first.
    /// </summary>
    public static BaseLevelProxy m_Proxy;
    public LevelCommand()
    {

    }

    public override void Execute(INotification notification)
    {
        switch (notification.Name)
        {
            case NotiConst.START_ADVENTUROUS://开始主线关卡
                m_Proxy = GlobalFunctions.GetProxy<AdventurousProxy>();
                // IsStart stops a second scene entry while this proxy's level is running, but
                // m_Proxy is still reassigned to the same proxy.
                if (!m_Proxy.IsStart)
                {
                    m_Proxy.EnterLevelScene(notification.Body as LevelData);
                }
                break;
			 case NotiConst.START_PK_RUN://开始竞技场关卡
                m_Proxy = GlobalFunctions.GetProxy<AthleticsProxy>();
                if (!m_Proxy.IsStart)
                {
                    m_Proxy.EnterLevelScene(notification.Body as LevelData);
                }
                break;
            case NotiConst.START_ENDLESS://开始无尽关卡
                m_Proxy = GlobalFunctions.GetProxy<EndlessProxy>();
                if (!m_Proxy.IsStart)
                {
                    m_Proxy.EnterLevelScene(notification.Body as LevelData);
                }
                break;
            case NotiConst.START_GUILDELEVEL://开始引导关卡
                m_Proxy = GlobalFunctions.GetProxy<GuideLevelProxy>();
                if (!m_Proxy.IsStart)
                {
                    // The guide level takes no LevelData, so the body is ignored.
                    m_Proxy.EnterLevelScene(null);
                }
                break;
            case NotiConst.USE_LEVELITEM:
                // This always switches m_Proxy to AdventurousProxy, so later events go there
                // whichever mode was active before. The body must be an int.
                m_Proxy = GlobalFunctions.GetProxy<AdventurousProxy>();
                (m_Proxy as AdventurousProxy).UseItem((int)notification.Body);

                break;
            case NotiConst.LOAD_SCENE_COMPLETE://场景载入完成后初始化
                m_Proxy.InitLevelScene();
                break;
            case NotiConst.START_LEVEL_RUN://开始关卡运行逻辑
                m_Proxy.StartRun();
                // This flag stays true afterwards; nothing in this command resets it.
                GlobalVariables.m_bIsFighted = true;
                break;
            case NotiConst.ON_DEAD_END_LEVEL://死亡后关卡结束过程
                // The cost defaults to 1 when no body is sent. A non-null body must be a boxed
                // int; for example, a body of 3 calls OnDeadLevelEnd(3).
                int cost = 1;
                if (notification.Body != null)
                {
                    cost = (int)notification.Body;
                }
                m_Proxy.OnDeadLevelEnd(cost);
                break;
            case NotiConst.ON_MOUSE_DOWN://鼠标按下逻辑
                m_Proxy.ProcessMouseInput();
                break;
            case NotiConst.ON_HERO_AIR_JUMP:
                m_Proxy.OnHeroAirJump();
                break;
            case NotiConst.HERO_TREAD_ENEMY://主角踩上敌人头顶
                m_Proxy.OnHeroTreadEnemy(notification.Body as Enemy);
                break;
            case NotiConst.ENEMY_COLLISION_HERO://敌人碰到主角了
                m_Proxy.OnEnemyCollisionHero(notification.Body as Enemy);
                break;
            case NotiConst.PICK_ONE_GOLD://拾取一个金币
                m_Proxy.OnPickOneGold((int)notification.Body);
                break;
            case NotiConst.HIT_TARGET_DEAD://伤害目标成功出局目标(一般来说表示击杀了某个敌人)
                m_Proxy.OnHitTargetDead(notification.Body as BaseObject);
                break;
            case NotiConst.FALL_HERO_DEAD://主角掉悬崖
                m_Proxy.OnHeroFallDead();
                break;
            case NotiConst.HERO_MOVE_DISTANCE://主角奔跑距离递增
                m_Proxy.OnHeroMoveDistance((int)notification.Body);
                break;
            case NotiConst.REWARD_SCENE_TRIGGER://触发奖励场景
                m_Proxy.OnRewardSceneTrigger();
                break;
            case NotiConst.HERO_DEAD_ANI_FINISH://主角死亡动作播放完毕
                m_Proxy.OnHeroDeadAniEnd();
                break;
            case NotiConst.RECEIVED_REVIVE_SUCCESS://复活成功
                m_Proxy.OnReceivedRevive();
                break;
            case NotiConst.KILL_REGION_UNIT://出局单位指定半径范围单位
                // The int body is passed as the area value together with an empty string.
                // FULL_SCREEN_THUNDER below instead passes a fixed 1000 with the string from its
                // body.
                m_Proxy.KillUnitInArea((int)notification.Body, string.Empty);
                break;
            case NotiConst.KILL_ALL_BRIDGE:
                m_Proxy.ShowAllBridge();
                break;
            case NotiConst.ADD_EXTRA_POWER:
                m_Proxy.AddExtraPower((int)notification.Body);
                break;
            case NotiConst.KILL_NEAREST_UNIT://销毁离主角最近的单位
                m_Proxy.KillNearestUnit();
                break;
            case NotiConst.FULL_SCREEN_THUNDER://出局输出区内全部单位
                m_Proxy.KillUnitInArea(1000, (string)notification.Body);
                break;
            case NotiConst.ON_GUIDE_CARD_GET:
                m_Proxy.StartCreateRole();
                break;
            case NotiConst.EXCEPTION_EXIT_LEVEL://后台异常情况退出场景
                // Only these two cases check m_Proxy for null; when no level proxy has been chosen
                // yet, they do nothing.
                if (m_Proxy != null)
                {
                    m_Proxy.ExceptionExitLevel();
                }
                break;
            case NotiConst.APP_PAUSE_OPERATE://应用暂停处理
                if (m_Proxy != null)
                {
                    m_Proxy.OnAppPauseOperate();
                }
                break;
        }
    }
}
