/*
 * Shows a short-lived popup tip for a finished task, an obtained item or a leader, and closes
 * itself 1.5 seconds later. The config object comes from the window data, and its runtime type
 * picks the title text, the description format and the icon atlas. RefreshWindowData calls
 * ResetWindow before the base refresh, so the labels are filled and the close timer is scheduled
 * on every refresh.
 */
using UnityEngine;

public class AchieveTipsPanel : BaseWindow
{
    public UILabel ctrl_LabelName;
    public UILabel ctrl_LabelDesc;
    public UISprite ctrl_AchieveIcon;

    public AchieveTipsPanel()
    {

    }

    public override void InitWindowOnAwake()
    {
        base.windowID = WindowID.WindowID_AchieveTipsPanel;
        base.InitWindowOnAwake();
        base.openinfo.windowType = UIWindowType.PopUp;
        base.openinfo.showMode = UIWindowShowMode.DoNothing;
        base.openinfo.topBarMode = UITopBarMode.None;
    }

    public override void RefreshWindowData()
    {
        ResetWindow();
        base.RefreshWindowData();
    }

    public override void ResetWindow()
    {
        // WindowData must be an object array whose element at index 1 is the config, or the cast
        // throws; element 0 is not read here.
        object[] windowData = (object[])this.WindowData;
        BaseConfig myInfo = windowData[1] as BaseConfig;
        // A null config, or one that is none of the three handled types, leaves the labels
        // unchanged, but the close below is still scheduled.
        if (myInfo != null)
        {
            if (myInfo is TaskData)
            {
                TaskData info = myInfo as TaskData;
                int titleIndex = 0;
                // Task type 4 takes public text 7040 as its title, and every other task type takes
                // 7041.
                if (info.type == 4)
                {
                    titleIndex = 7040;
                }
                else
                {
                    titleIndex = 7041;
                }
                this.ctrl_LabelName.text = GlobalFunctions.GetPublicText(titleIndex);
                // missionInfo is itself the format string, and missionNum fills its {0}
                // placeholder.
                this.ctrl_LabelDesc.text = string.Format(info.missionInfo, info.missionNum);
                GlobalFunctions.SetSprite(this.ctrl_AchieveIcon, "task2icon", info.taskicon);
            }
            else if (myInfo is ItemData)
            {
                ItemData info = myInfo as ItemData;
                this.ctrl_LabelName.text = GlobalFunctions.GetPublicText(7043);
                this.ctrl_LabelDesc.text = string.Format(GlobalFunctions.GetPublicText(7045), info.name);
                GlobalFunctions.SetItemSprite(this.ctrl_AchieveIcon, info);
            }
            else if (myInfo is LeaderData)
            {
                LeaderData info = myInfo as LeaderData;
                this.ctrl_LabelName.text = GlobalFunctions.GetPublicText(7042);
                this.ctrl_LabelDesc.text = string.Format(GlobalFunctions.GetPublicText(7044), info.name);
                // The icon name is "head0" followed by the job type, so jobType 2 gives "head02".
                GlobalFunctions.SetSprite(this.ctrl_AchieveIcon, "headIcon", "head0" + info.jobType);
            }
        }
        // The close is scheduled 1.5 seconds after each reset, whichever branch ran above.
        DelayDoAction(() =>
        {
            GlobalFunctions.ClosePanel(base.windowID, null);
        }, 1.5f);
        base.ResetWindow();
    }
}
