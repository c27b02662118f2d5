/*
 * Fills one activity task row. SetData takes the icon and count from the first reward row and
 * fills the description, progress and state widgets. Clicking get records a "CompleteTask"
 * analytics event with the config id, then sends message "5003" with that id.
 */
using UnityEngine;

public class ActivityTaskComponent : MonoBehaviour
{
    public UISprite RewardIcon;
    public UILabel LabelInfo;
    public UILabel LabelNum;
    public UILabel LabelProgress;
    public UIProgressBar Progress;
    public UIButton BtnGet;
    public Transform SprHasGet;
    public Transform LabelUnComplete;
    [HideInInspector]
    public TaskInfo Info { get; private set; }
    void Start()
    {
        EventDelegate.Add(BtnGet.onClick, BtnHandler);
    }

    private void BtnHandler()
    {
        DCEvent.onEvent("CompleteTask", Info.configId.ToString());
        GlobalFunctions.SendMsg("5003", Info.configId);
    }

    public void SetData(TaskInfo info)
    {
        Info = info;
        TaskData data = GlobalFunctions.GetProxy<TaskProxy>().GetTaskData(Info.configId);
        // Only the first reward row is used. An empty reward table leaves the icon and count from
        // earlier data in place.
        if (data.Rewards.GetLength(0) > 0)
        {
            int type = (int)data.Rewards[0, 0];
            if (type == (int)ResEnum.Diamond)
            {
                RewardIcon.spriteName = "main_icon_diamond";
                LabelNum.text = "×" + data.Rewards[0, 1];
            }
            else if (type == (int)ResEnum.Gold)
            {
                RewardIcon.spriteName = "main_icon_coin";
                LabelNum.text = "×" + data.Rewards[0, 1];
            }
            else if (type == 5)
            {
                ItemData itemData = GlobalFunctions.GetProxy<ItemProxy>().GetData(type);
                RewardIcon.spriteName = itemData.iconSmall;
                LabelNum.text = "×" + 1;
            }
        }
        LabelInfo.text = string.Format(data.missionInfo, data.missionNum);
        LabelProgress.text = string.Format("{0}/{1}", Info.completeCount, data.missionNum);
        // Float division: 2 of 4 completed gives 0.5.
        Progress.value = info.completeCount * 1.0f / data.missionNum;
        // States 1, 2 and 3 each show exactly one widget; any other state hides all three.
        LabelUnComplete.gameObject.SetActive(Info.taskState == 1);
        SprHasGet.gameObject.SetActive(Info.taskState == 3);
        BtnGet.gameObject.SetActive(Info.taskState == 2);
    }
}
