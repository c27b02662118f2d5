/*
 * Fail-result popup. From WindowData {levelId, coin} it finds the level's first task through
 * LevelDataProxy and TaskProxy, formats that task's description with missionNum, shows the coin
 * reward and plays the RWSB sound.
 */
using UnityEngine;

public class FailResultPanel : BaseWindow
{ 
    public UIButton ctrl_Button_Return;
    public UIButton ctrl_Button_Continue;
    public UILabel ctrl_Label_Reward;
    public UILabel ctrl_Label_task;

    public UIButton ctrl_Button_advice;  

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_FailResultPanel;
        base.InitWindowOnAwake();
        openinfo.showMode = UIWindowShowMode.DoNothing;
        openinfo.windowType = UIWindowType.Normal;
    } 

    public override void RefreshWindowData()
    {
        int[] tdata = this.WindowData as int[];  // { levelId , coin}

        int taskId = GlobalFunctions.GetProxy<LevelDataProxy>().GetLevelData(tdata[0]).taskId_01;
        TaskProxy proxy = GlobalFunctions.GetProxy<TaskProxy>();
        TaskData taskData = proxy.GetTaskData(taskId);
        // missionInfo is used as a format string, with missionNum filling {0}.
        ctrl_Label_task.text = string.Format(taskData.missionInfo, taskData.missionNum);
        ctrl_Label_Reward.text = tdata[1].ToString();
        SoundManager.GetInstance().PlaySound(SoundType.RWSB, false);
    }

}
