// 该代理为场景运行 规则的基础类型
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnitySocket;
using DG.Tweening;

/// <summary>
/// Level play runs EnterLevelScene, then InitLevelScene once scene assets are loaded, then
/// StartRun. The public On... handlers update score, power, deaths and statistics as they are
/// invoked, and the virtual members let level subclasses change these steps.
/// </summary>
public class BaseLevelProxy : Proxy
{
    /// <summary>
    /// Config ids of the opening items, compared with ItemData.id in UseOpenStageItem.
    /// </summary>
    public enum OPEN_ITEM_ID
    {
        OPEN_FLY_ITEM = 50101,
        OPEN_MAGNET_ITEM = 50102,
        OPEN_GAIN_ITEM = 50103,
        OPEN_CARD_ITEM = 50104,
        OPEN_TASK_ITEM = 50105,
        OPEN_GOLD_ITEM = 50106,
    }

    /// <summary>
    /// True from EnterLevelScene until ResetState or ResetLevel clears it; the per-frame callback
    /// added in StartRun keys its return value off this flag.
    /// </summary>
    protected bool m_bStart = false;
    /// <summary>
    /// True only while the run is live. It is cleared during death handling and set again on
    /// revive, and Update, RefreshPower and ProcessMouseInput do nothing while it is false.
    /// </summary>
    protected bool m_bIsRun = false;
    private CameraController m_CameraController = null;
    private float m_BuildingScore = 0;
    private float m_EnemyScore = 0;
    private float m_GoldScore = 0;
    private float m_DistanceScore = 0;
    /// <summary>
    /// Displayed total, rebuilt from the four partial scores by CountScore rather than added to
    /// directly.
    /// </summary>
    protected float m_ScoreNum = 0;
    /// <summary>
    /// Power gauge: when RefreshPower brings it to 275 or more, it is reset to 0 and the reward
    /// scene starts.
    /// </summary>
    private float m_PowerNum = 0;
    protected LevelData m_LevelData = null;
    protected float m_RewardNum = 0;
    private int m_MoveDistance = 0;

    /// <summary>
    /// Set by OnRewardSceneTrigger; m_fRewardDuration only counts down while this is true.
    /// </summary>
    private bool m_bStartRewardScene = false;
    private float m_PreRefreshTime = 0;
    /// <summary>
    /// Seconds until the next gain item check succeeds, drawn from Random.Range(30, 70). Unity's
    /// int overload excludes the max, so the delay is 30 to 69.
    /// </summary>
    private int m_RefreshGainDelay = 0;
    private int m_RefreshGainMin = 30;
    private int m_RefreshGainMax = 70;
    /// <summary>
    /// Remaining reward time, set to REWARD_DURATION_TIME when power fills; NeedLoadRewardBlock and
    /// OnRewardSceneTrigger treat any value above 0 as reward time still left.
    /// </summary>
    private float m_fRewardDuration = 0;
    /// <summary>
    /// True from the moment power fills until OnRewardSceneTrigger finds the reward time spent; it
    /// blocks power gain and gain item spawning meanwhile.
    /// </summary>
    private bool m_bInRewardScene = false;
    /// <summary>
    /// Per-run counters sent to the server by SendCollect; AddStatisticsNum needs it non-null,
    /// which ResetLevel ensures.
    /// </summary>
    protected Dictionary<StatisticsType, int> m_Statistics = null;

    protected bool m_bCardEnhance = false;     // 角色卡强化
    protected bool m_bTaskRecede = false;      // 任务进度回退
    protected bool m_bGoldDouble = false;
    /// <summary>
    /// Skill effect ids taken from opening items and applied to the hero at 40 m in
    /// OnHeroMoveDistance.
    /// </summary>
    protected List<int> m_OpenSkillList = null;        // 开局技能列表
    /// <summary>
    /// OnHeroDeadAniEnd ends the level once m_DeadCount reaches this value, so with 3 the fourth
    /// death after three revives ends the run.
    /// </summary>
    protected int deadLimit = 3;               // 角色死亡limit
    /// <summary>
    /// Raised only by OnReceivedRevive.
    /// </summary>
    private int m_DeadCount = 0;
    /// <summary>
    /// Set by StartFly and cleared by EndFly, so OnDeadLevelEnd knows whether flying must be
    /// undone.
    /// </summary>
    private bool m_bIsFly = false;

    public BaseLevelProxy(string proxyName) : base(proxyName) { }

    public bool IsStart
    {
        get { return m_bStart; }
    }

    //==========================重置====================================
    public virtual void EnterLevelScene(LevelData data = null)
    {
        GlobalVariables.CurRuningMode = data.levelType;
        GlobalFunctions.OpenPanel(WindowID.WindowID_RunWaitingPanel, null, false);
        GlobalFunctions.SendNotification("CLOSE_NORMALSCENE");
        // ResetLevel clears m_LevelData and GlobalVariables.inGuideScene, so it must run before
        // both are set below.
        ResetLevel();
        m_bStart = true;
        m_LevelData = data;
        // Level 38101 is treated as the guide scene; RefreshGainItem also skips gain items for it.
        if (m_LevelData.levelId == 38101)
        {
            GlobalVariables.inGuideScene = true;
        }
        // Opening items are consumed only for levels whose type is not 1 and outside the guide
        // scene.
        if (data.levelType != 1 && !GlobalVariables.inGuideScene)
        {
            UseOpenStageItem();
        }

        // The begin event is sent for every level, while StartLevelResult sends the complete event
        // only for levels whose type is not 1.
        DCLevels.begin(m_LevelData.levelId.ToString());
    }

    // 重置关卡状态
    protected virtual void ResetLevel()
    {
        GlobalFunctions.SetGamePause(false);
        m_bStart = false;
        m_bIsRun = false;
        m_ScoreNum = 0;
        m_EnemyScore = 0;
        m_GoldScore = 0;
        m_DistanceScore = 0;
        m_BuildingScore = 0;
        m_bCardEnhance = false;
        m_bTaskRecede = false;
        m_bGoldDouble = false;
        m_bInRewardScene = false;
        m_bIsFly = false;
        if (m_OpenSkillList != null)
        {
            m_OpenSkillList.Clear();
        }
        // m_LevelData is null from here until EnterLevelScene sets it, so RefreshGainItem,
        // OnHeroMoveDistance, StartLevelResult and SendCollect must not run in between.
        m_LevelData = null;
        m_Statistics = null;
        m_RewardNum = 0;
        m_MoveDistance = 0;
        m_PowerNum = 0;
        m_fRewardDuration = 0;
        m_bStartRewardScene = false;
        m_PreRefreshTime = 0;
        m_RefreshGainDelay = 0;
        GlobalVariables.speedUpScale = 0;
        GlobalVariables.m_EnemyPosDic.Clear();
        GlobalVariables.inGuideScene = false;
        SceneChecker.GetInstance().StartOrEndCheck(false);

        // m_Statistics was nulled above, so this always builds a new empty dictionary and each run
        // starts with zero counters.
        if (m_Statistics != null)
        {
            m_Statistics.Clear();
        }
        else
        {
            m_Statistics = new Dictionary<StatisticsType, int>();
        }
        m_DeadCount = 0;
    }

    // 在场景资源加载完成后，再初始化场景
    public virtual void InitLevelScene()
    {
        // Places the camera at GlobalVariables.startPos and caches the controller that
        // AdjustCameraPosition uses every frame.
        SetInitCameraPosion();
        m_MoveDistance = 0;
        CameraController.GetInstance().StartMove(true);
        // In the guide scene no hero is created here; only the waiting panel is closed.
        if (!GlobalVariables.inGuideScene)
        {
            StartCreateRole();
        }
        else
        {
            GlobalFunctions.SendNotification("CLOSE_RUNWAITING");
        }
    }

    public void StartCreateRole()
    {
        CreateRole();
    }

    // 开始物理逻辑交互
    public virtual void StartRun()
    {
        m_bIsRun = true;

        // The gain item timer starts at run start, so the first item can appear 30 to 69 seconds
        // in.
        m_PreRefreshTime = Time.time;
        m_RefreshGainDelay = Random.Range(m_RefreshGainMin, m_RefreshGainMax);
        // While m_bStart holds, the callback runs Update and returns false; once the level has
        // stopped it returns true without running Update.
        ActionManager.Add(() =>
        {
            if (!m_bStart)
                return true;

            Update();
            return false;
        });
        // Scene checks start, and the waiting panel closes, only once the run is live.
        SceneChecker.GetInstance().StartOrEndCheck(true);
        GlobalFunctions.SendNotification("CLOSE_RUNWAITING");
    }
    //==========================重置====================================
    // 场景运行规则===============================================================================
    private void CreateRole()
    {
        RoleData roleData = GlobalFunctions.GetRoleData();
        // The hero is requested by a notification carrying the current role data, not built here.
        GlobalFunctions.SendNotification("CREATE_HERO", roleData);
    }


    //  ------------Get Set -------------
    public bool CardEnhance
    {
        get { return m_bCardEnhance;}
    }

    public List<int> OpenSkillList
    {
        get { return m_OpenSkillList; }
    }

    private void RefreshGainItem()
    {
        // The guide level never spawns gain items.
        if(m_LevelData.levelId == 38101)
        {
            return;
        }

        float time = Time.time;
        // Example: if the last spawn was at 100 s with a delay of 45, then at 145 s a new delay is
        // drawn and the timer restarts.
        if (time - m_PreRefreshTime >= m_RefreshGainDelay)
        {
            m_PreRefreshTime = time;
            m_RefreshGainDelay = Random.Range(m_RefreshGainMin, m_RefreshGainMax);
            // During the reward scene the timer still restarts but nothing spawns, so that slot is
            // skipped, not deferred.
            if (!m_bInRewardScene)
            {
                CreateGainItem();
            }
        }
    }

    private void CreateGainItem()
    {
        Hero hero = Hero.GetInstance();
        Vector3 pos = hero.transform.position;
        // Spawned at the hero's x, at height 100 and z 0, under the clip root that ResetState
        // destroys at level end.
        pos.Set(pos.x, 100.0f, 0.0f);
        GainItemCreator creator = new GainItemCreator();
        int itemId = creator.CreateRandomGainItem(pos, GlobalFunctions.GetClipRoot(), Vector3.zero);
        // The spawned item id goes to GuideProxy so guide steps can react to it.
        GlobalFunctions.GetProxy<GuideProxy>().CheckGainItemTrigger(itemId);
    }

    // 关卡开始时，使用开始道具
    private void UseOpenStageItem()
    {
        // Created on first use and then reused; ResetLevel only clears it.
        if (m_OpenSkillList == null)
            m_OpenSkillList = new List<int>();

        ItemProxy itemProxy = GlobalFunctions.GetProxy<ItemProxy>();
        // The list is held by ItemProxy and is cleared at the end, so each opening item is used
        // once per level.
        List<int> roleItemList = itemProxy.RoleOpenItemList;
        if (roleItemList == null)
            return;

        // Message 3003 layout: a short item count, then one long per listed item, the inventory id
        // found from its config id.
        ByteArray msgByteArray = new ByteArray();
        EnCodeMsg.EncodeShort(msgByteArray, (short)roleItemList.Count);
        ItemData itemData = null;
        for (int i = 0; i < roleItemList.Count; i++)
        {
            itemData = itemProxy.GetData(roleItemList[i]);
            if (itemData != null)
            {
                switch (itemData.id)
                {
                    
                    // Rocket, magnet and duration items take no effect now; their itemeffc skill
                    // ids are applied at 40 m.
                    case (int)OPEN_ITEM_ID.OPEN_FLY_ITEM:
                        m_OpenSkillList.Add(itemData.itemeffc);
                        //火箭加速
                        AddStatisticsNum(StatisticsType.USE_ROCKET_ITEM);
                        break;
                    case (int)OPEN_ITEM_ID.OPEN_MAGNET_ITEM:
                        m_OpenSkillList.Add(itemData.itemeffc);
                        //磁铁吸金币
                        AddStatisticsNum(StatisticsType.USE_MAGNET_ITEM);
                        break;
                    case (int)OPEN_ITEM_ID.OPEN_GAIN_ITEM:
                        m_OpenSkillList.Add(itemData.itemeffc);
                        //延长磁铁使用时间
                        AddStatisticsNum(StatisticsType.USE_DELAY_TIME_ITEM);
                        break;
                    // Card, task and gold items only set flags. m_bGoldDouble doubles the gold
                    // reward in CalculateReward; the other two are read by subclasses, and
                    // m_bCardEnhance also through CardEnhance.
                    case (int)OPEN_ITEM_ID.OPEN_CARD_ITEM:
                        m_bCardEnhance = true;
                        //提升关卡任务奖励
                        AddStatisticsNum(StatisticsType.USE_LEVEL_UP_ITEM);
                        break;
                    case (int)OPEN_ITEM_ID.OPEN_TASK_ITEM:
                        AddStatisticsNum(StatisticsType.USE_REDUCE_ITEM);
                        m_bTaskRecede = true;
                        break;
                    case (int)OPEN_ITEM_ID.OPEN_GOLD_ITEM:
                        AddStatisticsNum(StatisticsType.USE_DOUBLE_GOLD);
                        m_bGoldDouble = true;
                        break;
                    default:
                        break;
                }
            }
            //发送开局道具使用给服务器
            EnCodeMsg.EncodeLong(msgByteArray, itemProxy.GetItemByConfigId(itemData.id).id);
        }
        // Nothing is counted or sent when the list is empty.
        if (roleItemList.Count > 0)
        {
            // 使用开启道具数目
            AddStatisticsNum(StatisticsType.USE_OPEN_ITEM, roleItemList.Count);
            GlobalFunctions.SendByteArrayMsg("3003", msgByteArray);
        }

        roleItemList.Clear();
    }

    // 关卡结束
    public virtual void OnLevelEnd()
    {
        // Scene roots are destroyed and run flags cleared first, so no Update or scoring happens
        // during the delayed steps below.
        ResetState();
        SendNotification("STOP_HERO_MOVE");
        ShowAllBridge();

        // Sound stops at 2 s and the result flow follows at 2.5 s with result 1.
        Singleton<TimeInfoManager>.instance.AddTimer(2.0f, () =>
        {
            SoundManager.GetInstance().StopAllSound();
        });

        Singleton<TimeInfoManager>.instance.AddTimer(2.5f, () =>
        {
            StartLevelResult(1);
        });
    }

    public virtual void OnDeadLevelEnd(int result)
    {
        SoundManager.GetInstance().StopAllSound();
        ResetState();
        // Flying hides the hero's other parts and switches background effects; EndFly restores
        // them before the result.
        if(m_bIsFly)
        {
            EndFly();
        }
        StartLevelResult(result);
    }

    // 重置关卡中一些状态
    private void ResetState()
    {
        GlobalVariables.isCheckPass = false;
        MonsterChangeTrigger.GetInstance().StartCheck(false);
        // 销毁特效
        var effectRoot = GlobalFunctions.GetEffectRoot();
        // Each root is checked first because it may already be gone.
        if (effectRoot)
            GameObject.Destroy(effectRoot.gameObject);

        // 销毁子弹
        var bulletRoot = GlobalFunctions.GetBulletRoot();
        if (bulletRoot)
            GameObject.Destroy(bulletRoot.gameObject);

        // 销毁场景物体
        var clipRoot = GlobalFunctions.GetClipRoot();
        if (clipRoot)
            GameObject.Destroy(clipRoot.gameObject);

        // 切换场景 释放场景物体
        GlobalFunctions.ClearSceneRoot();

        m_bStart = false;
        m_bIsRun = false;
        // DOTween.Kill with complete set to true jumps an active camera tween to its end; with no
        // tween, the orthographic size is set back to 320 directly.
        if (DOTween.IsTweening(Camera.main))
        {
            DOTween.Kill(Camera.main, true);
        }
        else
        {
            Camera.main.orthographicSize = 320f;
        }
    }

    public virtual void StartLevelResult(int result)
    {
        if (m_LevelData.levelType != 1)
        {
            DCLevels.complete(m_LevelData.levelId.ToString());
        }
        // No star count is passed here, so no star lottery runs; subclasses can call
        // CalculateReward with stars.
        CalculateReward();
    }

    protected void CalculateReward(int star = 0)
    {
        RoleData roleData = GlobalFunctions.GetRoleData();
        RoleProxy proxy = GlobalFunctions.GetProxy<RoleProxy>();
        LeaderLvData lv_data = proxy.GetLeaderLvData(roleData.level);
        LeaderData ld = proxy.GetData(roleData.roleId);

        // Distance score is left out. Example: enemy, building and gold scores summing to 5000,
        // with GetProportion and Getgold adding 0, give 5000 / 50 * 1 = 100.
        float eh = (m_EnemyScore + m_BuildingScore + m_GoldScore) / 50 * (1 + (GlobalFunctions.GetProportion(lv_data.gold, 10000) + ld.Getgold));

        // The cap applies before doubling, so with gold double the base can reach 3000, plus any
        // star reward.
        m_RewardNum = Mathf.Min(eh, 1500);
        
        // 结算奖励的金币数需要加上根据抽奖获得的额外金币
        int starReward = 0;
        if (star != 0)
        {
            // One roll is shared by all tiers.
            int randomNum = GlobalFunctions.GetRandomInt(1, 10000);

            // Tiers are checked from highest down, each only while no reward is set. Example: star
            // 3, roll 4000, rate_03 3000, rate_02 5000 gives tier 3 a miss and tier 2 a hit, so
            // rewardNum_02 is awarded.
            if (star >= 3 && randomNum <= m_LevelData.rewardRate_03)
            {
                starReward = m_LevelData.rewardNum_03;
            }

            if(starReward == 0 && star >= 2 && randomNum <= m_LevelData.rewardRate_02)
            {
                starReward = m_LevelData.rewardNum_02;
            }

            if(starReward == 0 && star >= 1 && randomNum <= m_LevelData.rewardRate_01)
            {
                starReward = m_LevelData.rewardNum_01;
            }

        }

        // Doubling comes before the star reward is added, so the star reward itself is never
        // doubled.
        if(m_bGoldDouble)
        {
            m_RewardNum *= 2;
        }

        m_RewardNum += starReward;
    }

    //角色死亡
    public virtual void OnHurtHeroDead()
    {
        CameraController.GetInstance().StartShake(0.3f, true);
        Hero hero = Hero.GetInstance();
        // The death type depends only on whether the hero is grounded at the moment of the hit.
        DEAD_TYPE type = (hero.IsGround()) ? DEAD_TYPE.COLLISTION_DEAD : DEAD_TYPE.AIR_COLLISTION_DEAD;
        SendNotification("CHANGE_HERO_DEAD", type);
    }

    public void OnHeroFallDead()
    {
        CameraController.GetInstance().StartShake(0.3f, true);
        SendNotification("CHANGE_HERO_DEAD", DEAD_TYPE.FALL_DEAD);
    }

    public void ShowAllBridge()
    {
        Hero hero = Hero.GetInstance();
        GameObject[] bridgeList = GameObject.FindGameObjectsWithTag("Bridge");
        foreach (GameObject bridgeObj in bridgeList)
        {
            Bridge bridge = bridgeObj.GetComponent<Bridge>();
            // Only visible bridges within 5000 units of the hero show their floor.
            if (bridge != null && bridge.IsVisible)
            {
                float dis = Vector3.Distance(bridge.transform.position, hero.transform.position);
                if(dis < 5000f)
                {
                    bridge.ShowBridgeFloor();
                }
            }
        }
    }

    public virtual void OnEnemyCollisionHero(Enemy monster)
    {
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            // A dead hero ignores further collisions.
            if (hero.IsDead())
                return;
            
            bool isInvincible=hero.IsInvincible;
            // 英雄无敌以及坐骑无敌
            if(isInvincible||monster.IsFroZen||hero.IsRiding())
            {
                OnEnemyDead(monster);
                return;
            }
            // If a COLLITION_HURT skill triggers, it absorbs the hit and kills the enemy; the hero
            // dies only when neither branch applies.
            bool HurtByMon = hero.TriggerSkill(SKILL_ACTION.COLLITION_HURT);
            if (HurtByMon)
            {
                OnEnemyDead(monster);
                return;
            }
            OnHurtHeroDead();
        }
    }

    private void OnEnemyDead(Enemy enemy)
    {
        Hero hero = Hero.GetInstance();
        float killScore = 0;
        // Gold enemies score 1.5 times as much and do not trigger the KILL_ENEMY skill. Example:
        // dead_Score 100 with ExtraKillScoreRatio 0.5 gives 150, or 225 for a gold enemy.
        if (!enemy.isGold)
        {
            if (hero != null)
            {
                hero.TriggerSkill(SKILL_ACTION.KILL_ENEMY);
            }
            killScore = enemy.dead_Score * (1 + hero.ExtraKillScoreRatio);
        }
        else
        {
            killScore = enemy.dead_Score * (1 + hero.ExtraKillScoreRatio) * 1.5f;
        }
        SceneTipData tipData = new SceneTipData();
        tipData.pos = GlobalFunctions.WorldToNGUIPosition(enemy.transform.position);
        tipData.str = killScore.ToString();
        SendNotification("SCENE_SCORE_TIP", tipData);
        m_EnemyScore += killScore;
        CountScore();

        // An enemy already in its dead state keeps it, but it is still scored and counted.
        if (!enemy.IsDead())
        {
            enemy.SetDeadState();
        }

        // 杀敌统计
        AddStatisticsNum(StatisticsType.KILL_ENEMY);
        // Types 1 to 6 each add a sub-counter on top of KILL_ENEMY; any other type counts only
        // toward KILL_ENEMY.
        switch(enemy.m_Type)
        {
            case 1:
                AddStatisticsNum(StatisticsType.KILL_NORMAL_ENEMY);
                break;
            case 2:
                AddStatisticsNum(StatisticsType.KILL_SPINE_ENEMY);
                break;
            case 3:
                AddStatisticsNum(StatisticsType.KILL_FLY_ENEMY);
                break;
            case 4:
                AddStatisticsNum(StatisticsType.KILL_SKY_ENEMY);
                break;
            case 5:
                AddStatisticsNum(StatisticsType.KILL_SPINE_BOX);
                break;
            case 6:
                AddStatisticsNum(StatisticsType.KILL_FENCE);
                break;
        }
    }

    private void OnBuildingDead(Building building)
    {
        float killScore = building.dead_Score;
        Hero hero = Hero.GetInstance();
        // Scaled like enemies: dead_Score 100 with ratio 0.5 gives 150, or 225 for a gold
        // building, shown as a yellow tip.
        killScore = killScore * (1 + hero.ExtraKillScoreRatio);

        if (building.isGold)
        {
            killScore = killScore * 1.5f;
        }
        m_BuildingScore += killScore;
        SceneTipData tipData = new SceneTipData();
        tipData.color = SceneTipColor.Yellow;
        tipData.pos = GlobalFunctions.WorldToNGUIPosition(building.transform.position);
        tipData.str = killScore.ToString();
        SendNotification("SCENE_SCORE_TIP", tipData);

        CountScore();
        building.SetDeadState();

        AddStatisticsNum(StatisticsType.HIT_BUILDING);
    }

    public void OnHitTargetDead(BaseObject target)
    {
        // Once the hero is dead, no target is scored.
        if (Hero.GetInstance().IsDead())
            return;

        // Dispatch is by runtime type; other BaseObject kinds are ignored.
        if(target is Hero)
        {
            OnHurtHeroDead();
        }
        else if(target is Enemy)
        {
            OnEnemyDead(target as Enemy);
        }
        else if(target is Building)
        {
            OnBuildingDead(target as Building);
        }
    }

    protected virtual void Update()
    {
        // Both flags are required, so updates pause during death handling while the callback stays
        // registered.
        if (m_bStart && m_bIsRun)
        {
            RefreshRewardDuration();
            AdjustCameraPosition();
            RefreshGainItem();
        }
    }

    private void RefreshRewardDuration()
    {
        // 金币刷新
        if (m_bStartRewardScene)
        {
            m_fRewardDuration -= Time.deltaTime;
            if (m_fRewardDuration <= 0)
            {
                m_fRewardDuration = 0;
                m_bStartRewardScene = false;
				Debug.Log("金币关结束");
            }

            // 刷新奖励时间
            float value = m_fRewardDuration / GlobalConsts.REWARD_DURATION_TIME;
            value = Mathf.Clamp01(value);
            SendNotification("UPDATE_REWARD_TIME_END", value);
        }
    }

    // ---------------角色移动操作
    // 点击屏幕
    public void ProcessMouseInput()
    {
        // Taps are ignored unless the run is live.
        if (!m_bIsRun)
            return;

        GlobalFunctions.SendNotification("CHANGE_HERO_STATE", (byte)2);
    }

    public void OnHeroAirJump()
    {
        AddStatisticsNum(StatisticsType.AIR_JUMP);
    }

    public void OnHeroTreadEnemy(Enemy enemy)
    {
        // Unlike OnEnemyDead, there is no gold 1.5x factor and no spine box or fence counter, and
        // it ends by requesting an air jump.
        float killScore = enemy.dead_Score;
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            hero.TriggerSkill(SKILL_ACTION.KILL_ENEMY);
        }
        killScore = killScore * (1 + hero.ExtraKillScoreRatio);
        m_EnemyScore += killScore;
        CountScore();
        SceneTipData tipData = new SceneTipData();
        tipData.pos = GlobalFunctions.WorldToNGUIPosition(enemy.transform.position);
        tipData.str = killScore.ToString();
        SendNotification("SCENE_SCORE_TIP", tipData);
        enemy.SetDeadState();

        switch (enemy.m_Type)
        {
            case 1:
                AddStatisticsNum(StatisticsType.KILL_NORMAL_ENEMY);
                break;
            case 2:
                AddStatisticsNum(StatisticsType.KILL_SPINE_ENEMY);
                break;
            case 3:
                AddStatisticsNum(StatisticsType.KILL_FLY_ENEMY);
                break;
            case 4:
                AddStatisticsNum(StatisticsType.KILL_SKY_ENEMY);
                break;
        }
        AddStatisticsNum(StatisticsType.KILL_ENEMY);

        GlobalFunctions.SendNotification("REQ_HERO_AIR_JUMP");
    }

    // 设置初始摄影机坐标
    private void SetInitCameraPosion()
    {
        if (m_CameraController == null)
        {
            m_CameraController = CameraController.GetInstance();
        }
        m_CameraController.SetPosition(GlobalVariables.startPos);
    }

    // 根据角色位置调整
    private void AdjustCameraPosition()
    {
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            // Uses the controller cached by SetInitCameraPosion, so InitLevelScene must run before
            // StartRun.
            m_CameraController.SmoothMoveToPos(hero.transform.position,hero.GetCurrentSpeed());
        }
    }

    // 捡到金币
    public void OnPickOneGold(int score)
    {
        Hero hero = Hero.GetInstance();
        // Example: a score of 10 with ExtraFruitRatio 0.2 adds 12 gold score.
        m_GoldScore += score * (1 + hero.ExtraFruitRatio);
        CountScore();

        AddStatisticsNum(StatisticsType.PICK_GOLD);

        // Outside the reward scene, half the raw score becomes power: a score of 10 adds 5 before
        // ExtraPowerRatio.
        if (m_bInRewardScene)
            return;
        RefreshPower(score*1.0f/2.0f);
    }

    private void CountScore()
    {
        Hero hero = Hero.GetInstance();
        float oldScore = m_ScoreNum;
        // Example: distance 100 and other scores summing to 500, with ExtraScoreRatio 0.2, give
        // 1200 + 600 = 1800.
        m_ScoreNum = m_DistanceScore * 12f + (m_EnemyScore + m_BuildingScore + m_GoldScore) * (1 + hero.ExtraScoreRatio);
        // SCORE_GET receives the rounded-up increase, so the counter sums deltas rather than
        // holding the total.
        AddStatisticsNum(StatisticsType.SCORE_GET, (int)Mathf.CeilToInt(m_ScoreNum - oldScore));

        // 刷新关卡面板积分数值
        SendNotification("UPDATE_LEVEL_PANEL_SCORE", (int)Mathf.CeilToInt(m_ScoreNum));
    }

    // ------------角色额外增加能量
    public void AddExtraPower(int num)
    {
        // Extra power is dropped while in the reward scene.
        if (m_bInRewardScene)
            return;
        RefreshPower(num);
    }

    private void RefreshPower(float num)
    {
        if (!m_bIsRun)
            return;
        Hero hero = Hero.GetInstance();
        if (hero.IsDead())
            return;
        m_PowerNum += num * (1 + hero.ExtraPowerRatio);
        // Example: 270 plus 10 reaches 280, so the gauge resets to 0; the 5 over the limit is
        // discarded.
        if (m_PowerNum >= 275f)
        {
            m_PowerNum = 0;
            m_bInRewardScene = true;
            m_fRewardDuration = GlobalConsts.REWARD_DURATION_TIME;
            SendNotification("UPDATE_LEVEL_PANEL_POWER", 100);
            SendNotification("HIDE_FLY_ENEMY_WARNING");
            SendNotification("START_LOAD_REWARD_BLOCK");
            hero.PlayEffect("E_Baokai_01", "E_Chest");
            SoundManager.GetInstance().PlaySound(SoundType.R_FEVERTIME);
            ScreenEffectManager.GetInstance().PlayScreenEffect("E_Ui_Fevertime_01", true);
            AddStatisticsNum(StatisticsType.ENTER_REWARD);
            // The hero switches to dash now; the reward countdown only begins when
            // OnRewardSceneTrigger runs.
            StartFly();
        }
        else
        {
            // The displayed percentage is rounded up: a gauge of 205 gives ceil(74.5) = 75.
            int num2 = (int)Mathf.CeilToInt(m_PowerNum * 100.0f / 275f);
            SendNotification("UPDATE_LEVEL_PANEL_POWER", num2);
        }
    }
    
    public void StartFly()
    {
        Hero hero = Hero.GetInstance();
        hero.ShowOrHideOther(false);
        hero.ChangeToDashState();
        BackgroundManager.GetInstance().DestoryBackground();
        ScreenEffectManager.GetInstance().PlayScreenEffect("E_Ui_Fevertime_Line_01", false);
		ScreenEffectManager.GetInstance().StarLoadBackgroundEffect(false);
        m_bIsFly = true;
    }

    public void EndFly()
    {
        Hero hero = Hero.GetInstance();
        hero.ShowOrHideOther(true);
        SendNotification("CHANGE_HERO_DASH_DISTANCE", 0);
        ScreenEffectManager.GetInstance().StopEffect("E_Ui_Fevertime_Line_01", true);
		ScreenEffectManager.GetInstance().EndLoadBackgroundEffect();
        m_bIsFly = false;
    }

    // 角色移动距离
    public void OnHeroMoveDistance(int meter)
    {
        // Zero steps are ignored, so the exact-distance checks below do not fire again on the same
        // total.
        if (meter == 0)
            return;

        m_MoveDistance += meter;

        //动画UI逻辑
        if (m_bIsRun && m_LevelData.levelId > 30105 && m_LevelData.levelType == 1)
        {
            if (MoveDis == 7)
            {
                GlobalFunctions.OpenPanel(WindowID.WindowID_LevelPreparePanel, m_LevelData.levelId);
            }

            if (MoveDis == 24)
            {
                GlobalFunctions.ClosePanel(WindowID.WindowID_LevelPreparePanel);
            }
        }

        // For level 39101, an event named "EndlessRun" plus the total fires at each multiple of
        // 1000, such as "EndlessRun2000".
        if (m_LevelData.levelId == 39101 && meter != 0 && m_MoveDistance % 1000 == 0)
        {
            DCEvent.onEvent("EndlessRun" + m_MoveDistance);
        }

        // At exactly 40 m the start protection ends and the opening item skills are applied to the
        // hero.
        if (m_bIsRun && MoveDis == 40)
        {
            Hero hero = Hero.GetInstance();
            hero.ProtectedDis = false;
            if(OpenSkillList != null && OpenSkillList.Count > 0)
            {
                foreach(int sid in OpenSkillList)
                {
                    hero.AddSkillEffect(sid);
                }
            }
        }

        // 根据距离刷新速度
        if (MoveDis % 50 == 0)
        {
            GlobalFunctions.RefreshSpeedScaleByDistance(MoveDis);
        }


        // Counts the same meters as m_MoveDistance; CountScore weights them by 12.
        m_DistanceScore += meter;
        CountScore();

        //跑酷统计
        AddStatisticsNum(StatisticsType.RUN_DISTANCE, meter);
    }

    public int MoveDis
    {
        get { return m_MoveDistance; }
    }

    public void OnRewardSceneTrigger()
    {
        // The first trigger while reward time remains starts the countdown, loads the reward
        // background and ends the dash, and later triggers do nothing until time runs out. The
        // next trigger after that leaves the reward scene and calls EndFly again.
        if (m_fRewardDuration > 0)
        {
            if (!m_bStartRewardScene)
            {
                m_bStartRewardScene = true;
                BackgroundManager.GetInstance().LoadBackground("Background_Tangguo_01");
                EndFly();
            }

        }
        else
        {
            m_bInRewardScene = false;
            SendNotification("CHANGE_DAY_AND_NIGHT");
            EndFly();
        }
    }

    public void OnHeroDeadAniEnd()
    {
        if (m_bIsRun)
        {

            // The game is unpaused before the skill check, so the ALLREADY_DEAD skill runs
            // unpaused.
            GlobalFunctions.SetGamePause(false);
            Hero hero = Hero.GetInstance();
            // A triggering ALLREADY_DEAD skill cancels the rest of the death handling.
            if (hero.TriggerSkill(SKILL_ACTION.ALLREADY_DEAD)) 
                return;

            if (m_DeadCount >= deadLimit)
            {
                // 关卡结束
                SoundManager.GetInstance().StopAllSound();
                ResetState();
                StartLevelResult(1);
                return;
            }

            // Stopping the run halts scoring input, power and updates while the revive is pending.
            m_bIsRun = false;
     
            // The guide scene and level 30101 revive automatically by moving the camera back 950
            // units over 1.5 s, with no revive panel and no change to the death count.
            if (GlobalVariables.inGuideScene || m_LevelData.levelId == 30101)
            {
                GameObject camera = Camera.main.gameObject;
                Vector3 pos = camera.transform.position;
				Debug.Log("摄像机回退");
                TweenPosition tpTemp = TweenPosition.Begin(camera, 1.5f, new Vector3(pos.x - 950f, pos.y, pos.z), true);
                tpTemp.method = UITweener.Method.EaseInOut;
                tpTemp.SetOnFinished(CameraMoveBack);

                // 统计跑酷数据
                AddStatisticsNum(StatisticsType.RUN_DISTANCE, -GlobalTools.ConvertPixelToMetre(800.0f));
            }
            else
            {
                if (m_bStart)
                {
                    // After 0.2 s, an offline player gets the level end instead of the revive
                    // offer.
                    Singleton<TimeInfoManager>.instance.AddTimer(0.2f, () =>
                    {
                        if (GlobalVariables.beOffline)
                        {
                            UIController.GetInstance().HideWindow(WindowID.WindowID_RevivePanel);
                            SendNotification("ON_DEAD_END_LEVEL");
                        }
                        else
                        {
                            // The panel receives the current death count, and the game stays
                            // paused until a revive or the level end.
                            GlobalFunctions.OpenPanel(WindowID.WindowID_RevivePanel, m_DeadCount);
                            GlobalFunctions.SetGamePause(true);
                            GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.OPEN_REVIVE_PANEL);
                        }
                    });
                }
                else
                {
                    GlobalFunctions.SetGamePause(true);
                }
            }
        }
    }

    private void CameraMoveBack()
    {
        // The controller takes the camera's tweened position as its own before the revive starts.
        CameraController.GetInstance().SetPosition(Camera.main.transform.position, false);
        SendNotification("HERO_START_REVIVE");

       // The run resumes 0.2 s after the revive notification.
       Singleton<TimeInfoManager>.instance.AddTimer(0.2f, () =>
        {
            //游戏继续
            m_bIsRun = true;
        });
    }

    public void OnReceivedRevive()
    {
        m_bIsRun = true;

        // 范围内所有敌人死亡
       KillUnitInArea(1000);

        Singleton<TimeInfoManager>.instance.AddTimer(0.3f, () =>
        {
            CameraController.GetInstance().StartMove(true);
            SendNotification("HERO_START_REVIVE");
        });
        // Each revive brings the run closer to deadLimit.
        m_DeadCount++;
    }

    // 杀死场景中指定范围内的敌人
    public void KillUnitInArea(int area, string effectName = "")
    {
        // Sphere of radius area around the camera, with the Enemy and FlyUnit_Enemy layers
        // combined into one bitmask.
        Collider[] coliders = Physics.OverlapSphere(Camera.main.transform.position, area, 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("FlyUnit_Enemy"));
        foreach (Collider collider in coliders)
        {
            BaseObject monster = collider.GetComponent<BaseObject>();
            // Dead or invisible units are skipped.
            if (monster != null && !monster.IsDead() && monster.IsVisible)
            {
                if (monster is Enemy)
                {
                    OnEnemyDead(monster as Enemy);
                    // An effect plays only when a name is given; the default empty name plays
                    // none.
                    if (!string.Empty.Equals(effectName))
                    {
                        GlobalFunctions.PlaySceneEffect(effectName, monster.transform.position);
                    }
                }
                else if (monster is Building)
                {
                    OnBuildingDead(monster as Building);
                    if (!string.Empty.Equals(effectName))
                    {
                        GlobalFunctions.PlaySceneEffect(effectName, monster.transform.position);
                    }
                }
            }

        }
    }

    // 杀死场景中最近的敌人
    public void KillNearestUnit()
    {
        // Nearest here means the smallest x among visible Enemy-tagged and Building-tagged
        // objects, not distance to the hero.
        GameObject firstTarget = null;
        GameObject[] enemyObjList = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject obj in enemyObjList)
        {
            Enemy enemy = obj.GetComponent<Enemy>();
            if (enemy != null && enemy.IsVisible)
            {
                if (firstTarget == null)
                {
                    firstTarget = obj;
                }
                else
                {
                    if (obj.transform.position.x < firstTarget.transform.position.x)
                    {
                        firstTarget = obj;
                    }
                }
            }
        }
        enemyObjList = GameObject.FindGameObjectsWithTag("Building");
        foreach (GameObject obj in enemyObjList)
        {
            Building building = obj.GetComponent<Building>();
            if (building != null && building.IsVisible)
            {
                if (firstTarget == null)
                {
                    firstTarget = obj;
                }
                else
                {
                    if (obj.transform.position.x < firstTarget.transform.position.x)
                    {
                        firstTarget = obj;
                    }
                }
            }
        }
        // If no visible target exists, nothing happens.
        if (firstTarget != null)
        {
            Enemy enemy = firstTarget.GetComponent<Enemy>();
            if (enemy != null)
            {
                OnEnemyDead(enemy);
            }
            else
            {
                Building building = firstTarget.GetComponent<Building>();
                if (building)
                {
                    OnBuildingDead(building);
                }
            }

        }
    }

    public bool IsRewardScene
    {
        get { return m_bInRewardScene; }
    }

    public bool NeedLoadRewardBlock()
    {
        // True while reward time remains, including before OnRewardSceneTrigger starts the
        // countdown.
        return m_fRewardDuration > 0;
    }

    public virtual void AddStatisticsNum(StatisticsType type, int num = 1)
    {
        // Adds to an existing count or starts a new one at num.
        if (m_Statistics.ContainsKey(type))
        {
            int curNum = m_Statistics[type];
            curNum += num;
            m_Statistics[type] = curNum;
        }
        else
        {
            m_Statistics[type] = num;
        }
        // 每次该项统计增加都要检查任务达成
        GlobalFunctions.GetProxy<TaskProxy>().TaskAchiTip((int)type, num);
    }

    public void SendCollect(int starts = 0)
    {
        // Score and reward are rounded up before being sent.
        int actFractional = (int)Mathf.CeilToInt(m_ScoreNum);
        int harvestCost = (int)Mathf.CeilToInt(m_RewardNum);
        // Message 1009 layout: level id, reward and score as ints, stars and the entry count as
        // shorts, then a short type and an int value for each counter.
        ByteArray byteArray = new ByteArray();
        EnCodeMsg.EncodeInt(byteArray, m_LevelData.levelId);
        EnCodeMsg.EncodeInt(byteArray, harvestCost);
        EnCodeMsg.EncodeShort(byteArray, (short)starts);
        EnCodeMsg.EncodeInt(byteArray, actFractional);
        EnCodeMsg.EncodeShort(byteArray, (short)m_Statistics.Keys.Count);
        foreach (StatisticsType type in m_Statistics.Keys)
        {
            EnCodeMsg.EncodeShort(byteArray, (short)type);
            EnCodeMsg.EncodeInt(byteArray, m_Statistics[type]);
        }

        // 关卡数据统计
        GlobalFunctions.SendByteArrayMsg("1009", byteArray);

        GlobalFunctions.SendMsg("1055", GlobalFunctions.GetRoleData().mffhCount);

    }


   

    public LevelData GetLevelData
    {
        get { return m_LevelData; }
    }

    /// <summary>
    /// 异常退出关卡
    /// </summary>
    public void ExceptionExitLevel()
    {
        // Acts only while a level is started: it resets state, then asks for the scene to be
        // unloaded.
        if (m_bStart)
        {
            ResetLevel();
            SendNotification("UNLOAD_SCENE");
        }
    }

    /// <summary>
    /// Empty virtual hook that subclasses may override.
    /// </summary>
    public virtual void OnAppPauseOperate()
    {

    }
}
