/*
 * Fills one account task row from a TaskInfo. SetData looks up the task's config in TaskProxy and
 * fills the icon, description, progress text and bar, and the three state widgets. The first gold
 * or diamond reward it finds sets the reward icon and amount. Clicking the get button sends
 * message "5003" with the stored config id, so SetData must run before any click.
 */
using System;
using UnityEngine;

public class AccountTaskComponent : MonoBehaviour
{
    public UISprite taskIcon;
    public UIProgressBar taskProgress;
    public UILabel LabelProgress;
    public UILabel LabelInfo;
    public UISprite GoldReward;
    public UILabel LabelGold;
    public UIButton BtnGet;
    public Transform HasGet;
    public UILabel LabelUncomplete;

    [HideInInspector]
    public TaskInfo Info;

    private void Start()
    {
        EventDelegate.Add(BtnGet.onClick, BtnHandler);
    }

    private void BtnHandler()
    {
        GlobalFunctions.SendMsg("5003", Info.configId);
    }

    public void SetData(TaskInfo _info)
    {
        Info = _info;
        TaskData data = GlobalFunctions.GetProxy<TaskProxy>().GetTaskData(Info.configId);
        taskIcon.spriteName = data.taskicon;
        LabelInfo.text = string.Format(data.missionInfo, data.missionNum);
        LabelProgress.text = string.Format("{0}/{1}", Info.completeCount, data.missionNum);
        // Multiplying by 1f forces float division: 3 of 5 gives 0.6 rather than the integer result
        // 0.
        taskProgress.value = 1f * Info.completeCount / data.missionNum;
        // States 1, 2 and 3 each show exactly one of the three widgets; any other taskState hides
        // all three.
        LabelUncomplete.gameObject.SetActive(Info.taskState == 1);
        HasGet.gameObject.SetActive(Info.taskState == 3);
        BtnGet.gameObject.SetActive(Info.taskState == 2);
        float[,] rewards = data.Rewards;

        bool hasGlod = false;
        // Each reward row holds the reward type in column 0 and the amount in column 1; the loop
        // stops at the first gold or diamond row.
        for (int i = 0; i < rewards.GetLength(0); i++)
        {
            if (rewards[i, 0] == Convert.ToInt16(ResEnum.Diamond) || rewards[i, 0] == Convert.ToInt16(ResEnum.Gold))
            {
                hasGlod = true;
                GoldReward.spriteName = EnumHandler.GetDescription(typeof(ResEnum), rewards[i, 0].ToString());
                LabelGold.text = string.Format("×{0}", rewards[i, 1]);
                break;
            }
        }
        // The reward icon is hidden when no gold or diamond reward exists, so a reused row does
        // not keep an old one.
        GoldReward.gameObject.SetActive(hasGlod);
    }
}
