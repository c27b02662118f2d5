/*
 * Runs an adventure level with up to three tasks on top of the base level proxy. EnterLevelScene
 * builds the task list and asks for the scene to load, and InitLevelScene opens the level panel on
 * the first task. Every statistic added through AddStatisticsNum, including item use from UseItem,
 * is checked against the tasks, and finished tasks are removed. An empty task list ends the level.
 * StartLevelResult then turns the number of finished or unused task slots into stars, rewards and
 * analytics, and opens the win or fail panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdventurousProxy : BaseLevelProxy
{
    public static string Proxy_Name = "AdventurousProxy";


    /// <summary>
    /// Unfinished tasks in slot order; a task is removed when done, so its absence means it is
    /// complete. The list is null between ResetLevel and the next EnterLevelScene.
    /// </summary>
    protected List<LevelTaskInfo> m_TaskList;


    /// <summary>
    /// Stars set by CalculateStar, from 0 to 3, where 0 counts as failure.
    /// </summary>
    private int m_StarNum;


    public AdventurousProxy() : base(Proxy_Name)
    {
    }

    protected override void Update()
    {
        base.Update();
    }

    public override void EnterLevelScene(LevelData data = null)
    {
        base.EnterLevelScene(data);
        // Slots holding id 0 are skipped, and the slot number becomes the task's star value.
        m_TaskList = new List<LevelTaskInfo>();
        if (m_LevelData.taskId_01 != 0)
        {
            m_TaskList.Add(GenerateTaskInfo(m_LevelData.taskId_01, 1));
        }
        if (m_LevelData.taskId_02 != 0)
        {
            m_TaskList.Add(GenerateTaskInfo(m_LevelData.taskId_02, 2));
        }
        if (m_LevelData.taskId_03 != 0)
        {
            m_TaskList.Add(GenerateTaskInfo(m_LevelData.taskId_03, 3));
        }

        LevelDataProxy levelProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        SceneData sceneData = levelProxy.GetSceneData(data.sceneId);
        this.SendNotification("START_LOAD_SCENE", sceneData);
    }

    public LevelTaskInfo GetLevelTaskInfo(int configId)
    {
        // Returns null for a task that is already finished or was never in this level.
        return m_TaskList.Find(info => info.taskId == configId);
    }

    public override void InitLevelScene()
    {
        base.InitLevelScene();
        if (m_TaskList.Count > 0)
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_LevelPanel, new LevelPanelInfo()
            {
                taskInfo = m_TaskList[0],
                levelId = m_LevelData.levelId
            });
            // The lambda reads m_TaskList[0] when the timer fires three seconds later, so the tip
            // names whichever task is first at that moment.
            TimeInfoManager.Instance().AddTimer(3f, delegate()
            {
                if (m_TaskList != null && m_TaskList.Count > 0)
                {
                    SendNotification("SHOW_NOCOMTASK_TIP", m_TaskList[0]);
                }
            });
        }
        else
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_LevelPanel, null);
        }
    }

    public void UseItem(int configid)
    {
        if (m_OpenSkillList == null)
        {
            m_OpenSkillList = new List<int>();
        }
        ItemProxy itemProxy = GlobalFunctions.GetProxy<ItemProxy>();
        ItemData data = itemProxy.GetData(configid);
        int itemId = 0;
        if (data != null)
        {
            // Items 50101 to 50103 queue their itemeffc as a skill; the other items only set flags
            // or change the task targets.
            switch (data.id)
            {
                case 50101:
                    itemId = data.itemeffc;
                    AddStatisticsNum(StatisticsType.USE_ROCKET_ITEM, 1);
                    break;
                case 50102:
                    itemId = data.itemeffc;
                    AddStatisticsNum(StatisticsType.USE_MAGNET_ITEM, 1);
                    break;
                case 50103:
                    itemId = data.itemeffc;
                    AddStatisticsNum(StatisticsType.USE_DELAY_TIME_ITEM, 1);
                    break;
                case 50104:
                    m_bCardEnhance = true;
                    AddStatisticsNum(StatisticsType.USE_LEVEL_UP_ITEM, 1);
                    break;
                case 50105:
                    // The statistic is added before the halving, so its task check still compares
                    // against the full targets.
                    AddStatisticsNum(StatisticsType.USE_REDUCE_ITEM, 1);
                    // The flag makes tasks generated later start halved too. Existing targets are
                    // halved here with rounding up, so 7 becomes 4 and 1 stays 1.
                    m_bTaskRecede = true;
                    for (int i = 0; i < m_TaskList.Count; i++)
                    {
                        m_TaskList[i].missionNum = Mathf.CeilToInt(m_TaskList[i].missionNum*0.5f);
                    }
                    // Passes -1 as the current count; only the first task's halved target is new.
                    RefreshTaskShow(-1, m_TaskList[0].missionNum);
                    break;
                case 50106:
                    AddStatisticsNum(StatisticsType.USE_DOUBLE_GOLD, 1);
                    m_bGoldDouble = true;
                    break;
            }
        }
        // Counted on every call, even for an unknown config id. Through the override below this
        // also runs the task check, so using an item can itself complete a task.
        AddStatisticsNum(StatisticsType.USE_OPEN_ITEM, 1);
        if (itemId != 0)
        {
            m_OpenSkillList.Add(itemId);
        }
    }

    /// <summary>
    /// The target comes from the task config and is halved with rounding up when the reduce item is
    /// active, so 5 becomes 3. Progress always starts at 0.
    /// </summary>
    private LevelTaskInfo GenerateTaskInfo(int taskId, int taskStar)
    {
        TaskProxy taskProxy = GlobalFunctions.GetProxy<TaskProxy>();
        TaskData taskData = taskProxy.GetTaskData(taskId);
        LevelTaskInfo taskInfo = new LevelTaskInfo();
        taskInfo.taskId = taskId;
        taskInfo.curNum = 0;
        taskInfo.taskStar = taskStar;
        taskInfo.missionNum = taskData.missionNum;
        if (m_bTaskRecede)
        {
            taskInfo.missionNum = Mathf.CeilToInt(taskData.missionNum*1f/2);
        }
        taskInfo.config = taskData;
        return taskInfo;
    }

    protected override void ResetLevel()
    {
        base.ResetLevel();
        // With the list cleared, task queries and results must wait for the next EnterLevelScene.
        m_TaskList = null;
        m_StarNum = 0;
    }

    public override void StartLevelResult(int result)
    {
        // Stars are computed first because the reward calculation uses them.
        CalculateStar();
        CalculateReward(m_StarNum);
        this.SendNotification("UNLOAD_SCENE");
        int score = Mathf.CeilToInt(m_ScoreNum);
        int reward = Mathf.CeilToInt(m_RewardNum);
        if (m_StarNum > 0)//胜利
        {
            DCLevels.complete(m_LevelData.levelId.ToString());
            DCEvent.onEvent(string.Format("{0}星完成关卡", m_StarNum), m_LevelData.levelId.ToString());
            // Each of these level ids fires one tutorial step trigger, and 30101 also resets the
            // chosen zone to 0.
            switch (m_LevelData.levelId)
            {
                case 30101:
                    GlobalVariables.CurChooseZoneId = 0;
                    GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.FINISH_FIRST_SCENE);
                    break;
                case 30102:
                    GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.EQUIP_GUIDE);
                    break;
                case 30103:
                    GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.FINISH_TRIRD_SCENE);
                    break;
                case 30105:
                    GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.FINISH_FIVE_SCENE);
                    break;
                case 30107:
                    GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.ACCOUNT_UPGRADE);
                    break;
                case 30110:
                    GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.ATHLETIC_GUIDE);
                    break;
            }
            // The panel receives the score, the reward and the stars, with score and reward
            // rounded up from the stored totals.
            GlobalFunctions.OpenPanel(WindowID.WindowID_LevelResultPanel, new[] { score, reward, m_StarNum });
            SendCollect(m_StarNum);
        }
        else//失败
        {
            // Result 0 is logged as the player quitting from the pause screen, and any other value
            // as a failed challenge.
            if (result == 0)
            {
                DCLevels.fail(m_LevelData.levelId.ToString(), "玩家通过暂停界面主动退出");
            }
            else
            {
                DCLevels.fail(m_LevelData.levelId.ToString(), "关卡挑战失败");
            }
            SendCollect(m_StarNum);
            UIController.GetInstance().ClearAllWindow();
            // The gift panel opens before the fail panel, and only when PushGift is positive.
            if (GlobalVariables.PushGift>0)
            {
                GlobalFunctions.OpenGiftPanel(GiftShowType.GKMSSB);
            }
            GlobalFunctions.OpenPanel(WindowID.WindowID_FailResultPanel, new[] { m_LevelData.levelId, reward });
        }
    }

    private void CalculateStar()
    {
        // Each finished task or unused slot adds one star. Three tasks with one left give 2 stars,
        // and a level with no tasks always gives 3.
        m_StarNum = 3 - m_TaskList.Count;
    }


    private void CheckTaskFinish(StatisticsType type, int taskNum)
    {
        // Statistics that arrive while the level is not running change no tasks.
        if (!m_bIsRun)
            return;
        // The panel tracks only the first task, so it is refreshed only when the statistic matches
        // that task's mission.
        if (m_TaskList.Count > 0 && m_TaskList[0].config.mission == (int)type)
        {
            RefreshTaskShow(taskNum, m_TaskList[0].missionNum);
        }

        // Every task of this mission whose target is reached is removed, not just the first.
        // taskNum is the running total, so tasks of 50 and 100 coins complete at different totals.
        int removeCount = m_TaskList.RemoveAll(taskData =>
        {
            if ((int)type == taskData.config.mission && taskNum >= taskData.missionNum)
            {
                this.SendNotification("SHOW_LEVEL_PANEL_PROMPT", taskData);
                return true;
            }
            return false;
        });

        // When a removal promotes another task of the same mission, the panel switches to it. For
        // example, at 50 coins the 50 task goes and the panel shows 50 of 100.
        if (removeCount != 0 && m_TaskList.Count > 0 && m_TaskList[0].config.mission == (int)type)
        {
            RefreshTaskShow(taskNum, m_TaskList[0].missionNum);
            this.SendNotification("SHOW_NOCOMTASK_TIP", m_TaskList[0]);
        }

        // The level ends as soon as no tasks remain.
        if (m_TaskList.Count == 0)
        {
            OnTaskIsFinish();
        }
    }

    /// <summary>
    /// Virtual so that a subclass can change what happens once all tasks are done.
    /// </summary>
    protected virtual void OnTaskIsFinish()
    {
        this.SendNotification("SHOW_LEVEL_PANEL_FINISH");
        OnLevelEnd();
    }

    private void RefreshTaskShow(int taskNum, int missionNum)
    {
        this.SendNotification("UPDATE_LEVEL_PANEL_MISSION_NUM", new[] {taskNum, missionNum});
    }

    public override void AddStatisticsNum(StatisticsType type, int num)
    {
        base.AddStatisticsNum(type, num);
        // Passes the accumulated total for the type, not the increment num.
        CheckTaskFinish(type, m_Statistics[type]);
    }

    public bool TaskIsCom(int Id)
    {
        // Returns true for any id not in the list, including ids that were never part of this
        // level.
        return m_TaskList.Find(obj => obj.taskId == Id) == null;
    }


    public override void OnAppPauseOperate()
    {
        // Opens the pause panel only while the level has started and is running.
        if (m_bStart&&m_bIsRun)
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_PausePanel, true);
            GlobalFunctions.SetGamePause(GlobalVariables.bIsPause);
        }
    }
}
