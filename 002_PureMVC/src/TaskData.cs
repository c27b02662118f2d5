/*
 * Holds task configuration and the player's tracked achievement tasks, and decodes task messages
 * from the server. m_TaskInfo holds live TaskInfo objects keyed by their config's mission value,
 * filled through AddTaskDic. TaskAchiTip advances those entries from gameplay counts and opens the
 * achievement panel once a target is met. Each handler reads its buffer in a fixed field order,
 * and the level and exp it carries overwrite the shared RoleData.
 */
using System.Collections.Generic;

public class TaskProxy : PureMVC.Patterns.Proxy, IConfigProxy
{
    public static string Proxy_Name = "TaskProxy";
    private const string TASK_CONFIG = "Task_Config";
    private Dictionary<int, TaskData> m_TaskDataDic;
    /// <summary>
    /// Keyed by TaskData.mission rather than task id, so at most one task per mission value is
    /// tracked.
    /// </summary>
    private Dictionary<int, TaskInfo> m_TaskInfo;

    public TaskProxy() : base(Proxy_Name)
    {
        m_TaskDataDic = new Dictionary<int, TaskData>();
        m_TaskInfo = new Dictionary<int, TaskInfo>();
    }

    public TaskData GetTaskData(int taskId)
    {
        TaskData data = null;
        // A miss logs an error and returns null; the callers in this class check for null.
        m_TaskDataDic.TryGetValue(taskId, out data);
        if (data == null)
        {
            Debug.LogError("不存在的任务配置:" + taskId);
        }

        return data;
    }

    public void LoadData(System.Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(TASK_CONFIG, ResType.Text, ParseTaskData));
    }

    public void ParseTaskData(HResource resource)
    {
        m_TaskDataDic = ConfigTools.ParseConfig<TaskData>((resource as HText).m_Text);
    }

    //任务奖励领取
    public void S2CTaskAwardGet(UnitySocket.ByteArray bytes)
    {
        // Message layout: type, task config id, account level, exp, then a short count of TaskInfo
        // entries.
        short type = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        int configId = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        short lv = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        int exp = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        RoleData userInfo = GlobalFunctions.GetRoleData();
        if (userInfo.level != lv || userInfo.exp != exp)
        {
            userInfo.level = lv;
            userInfo.exp = exp;
        }
        List<TaskInfo> list = new List<TaskInfo>();
        short size = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < size; i++)
        {
            var info = NetTools.ByteArray2Object<TaskInfo>(bytes);
            list.Add(info);
        }
        // Type 4 opens the account upgrade panel and type 5 notifies with the first entry; both
        // skip an empty list, and other types show nothing.
        if (type == 4)
        {
            //获得账号经验
            if (list.Count > 0)
                GlobalFunctions.OpenPanel(WindowID.WindowID_AccountUpgradePanel, new AccountPanelData()
                {
                    accountLv = lv,
                    accountExp = exp,
                    list = list
                });
        }
        else if (type == 5)
        {
            //成就任务
            if (list.Count > 0)
                SendNotification("TASK_REWARDGET", list[0]);
        }
        // Reward syncing runs for every type, using the reward ids that TaskData.Init took from
        // the config; the list is empty when the task has no rewards.
        TaskData taskData = GetTaskData(configId);
        if (taskData != null)
        {
            GlobalFunctions.SendResSyn(taskData.GetRewards);
        }
    }

    //任务刷新
    public void S2CTaskRefresh(UnitySocket.ByteArray bytes)
    {
        short refreshCount = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        List<TaskInfo> list = new List<TaskInfo>();
        short size = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < size; i++)
        {
            var info = NetTools.ByteArray2Object<TaskInfo>(bytes);
            list.Add(info);
        }
        SendNotification("UPDATE_ACTIVITY_TASKLIST", new ActivityPanelInfo() { refreshCount = refreshCount, list = list });
    }

    //接到任务推送
    public void S2CRecieveTask(UnitySocket.ByteArray bytes)
    {
        // Unlike the award message, refreshCount comes before level and exp here.
        short makeType = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        short refreshCount = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        RoleData userInfo = GlobalFunctions.GetRoleData();
        short lv = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        int exp = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        if (userInfo.level != lv || userInfo.exp != exp)
        {
            userInfo.level = lv;
            userInfo.exp = exp;
        }

        List<TaskInfo> list = new List<TaskInfo>();
        short size = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < size; i++)
        {
            var info = NetTools.ByteArray2Object<TaskInfo>(bytes);
            list.Add(info);
        }
        if (makeType == 4)
        {
            // An empty list returns before the panel opens and before tracked tasks are cleared,
            // so the old entries stay.
            if (list.Count <= 0)
                return;
            GlobalFunctions.OpenPanel(WindowID.WindowID_AccountUpgradePanel, new AccountPanelData()
            {
                accountLv = lv,
                accountExp = exp,
                list = list
            });

            // Tracked tasks are rebuilt from this list only; entries added earlier by
            // S2cZxTaskInfo are dropped as well.
            m_TaskInfo.Clear();
            //主界面成就
            foreach (var info in list)
            {
                AddTaskDic(info);
            }
        }
        else if (makeType == 5)
        {
            SendNotification("UPDATE_ACTIVITY_TASKLIST", new ActivityPanelInfo() { refreshCount = refreshCount, list = list });
        }
    }

    //占星任务推送
    public void S2cZxTaskInfo(UnitySocket.ByteArray bytes)
    {
        // Adds entries without clearing; a mission that is already tracked keeps its existing
        // TaskInfo.
        var size = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < size; i++)
        {
            var info = NetTools.ByteArray2Object<TaskInfo>(bytes);
            AddTaskDic(info);
        }
    }

    private void AddTaskDic(TaskInfo info)
    {
        var config = GetTaskData(info.configId);
        info.config = config;
        // Entries with a missing config or an already present mission are ignored, so the first
        // TaskInfo for each mission wins.
        if (config != null&&!m_TaskInfo.ContainsKey(config.mission))
        {
            m_TaskInfo.Add(config.mission, info);
        }
    }

    //成就任务达成判定
    public void TaskAchiTip(int type, int num)
    {
        // Example: type 3 with num 2 looks up key 103 and adds 2 to that task's completeCount.
        type += 100;//后端区分为普通任务
        TaskInfo info;
        if (m_TaskInfo.TryGetValue(type, out info))
        {
            //监测是否达成
            info.completeCount += num;
            // Only state 1 moves to 2 here, so the panel opens once; later counts keep adding with
            // no further effect.
            if (info.completeCount >= info.config.missionNum && info.taskState == 1)
            {
                info.taskState = 2;
                GlobalFunctions.OpenAchPanel(info.configId, AchiType.TASK);
            }
        }
    }
}

public class TaskData : BaseConfig
{
    public int id;//任务ID
    public int type;//任务类型（0：占星任务1：成就任务）
    public int mode;//任务模块（1:战斗 2：占星 3：消灭怪物 4：通关 5：达到次数)
    public int mission;//任务目标
    public string missionInfo;//任务描述
    public int missionNum;//目标完成次数
    public string rewardType;//任务奖励配置
    public string taskicon;//任务icon
    public int taskgroup;//任务组
    public string tagert_note;//任务备注

    public List<int> GetRewards;

    public float[,] Rewards { get; private set; }

    public void Init()
    {
        GetRewards = new List<int>();
        if (!string.IsNullOrEmpty(rewardType) && rewardType != "0")
        {
            // Each row's first column becomes a reward id, e.g. a row {2, 50} adds 2. When
            // rewardType is empty or "0", Rewards stays null and GetRewards stays empty.
            Rewards = GlobalTools.StringToArray(rewardType, ';', ',');
            for (int i = 0; i < Rewards.GetLength(0); ++i)
            {
                int type = (int)Rewards[i, 0];
                GetRewards.Add(type);
            }
        }
    }
}

public class TaskInfo
{
    public int configId;
    public short taskState;
    public int completeCount;
    public TaskData config { get; set; }
}
