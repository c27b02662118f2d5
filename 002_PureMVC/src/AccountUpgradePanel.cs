/*
 * Full-screen account level window that hides other windows. It reads AccountPanelData from
 * WindowData and looks up level tables for the current and next level through RoleProxy. From
 * these it fills the name, icon, bonuses, progress bar, next-level rewards and three task slots;
 * at the last level the next-level parts are cleared instead. ResetWindow simply repeats this
 * refresh.
 */
using UnityEngine;

public class AccountUpgradePanel : BaseWindow
{

    public UISprite ctrl_headIcon;
    public UILabel ctrl_LabelName;
    public UILabel ctrl_LabelLv;

    public UILabel ctrl_LabelCur1;   //当前加成1
    public UILabel ctrl_LabelCur2;  //当前加成2
    public UILabel ctrl_LabelNext1; //此等级加成1
    public UILabel ctrl_LabelNext2; //此等级加成2
    public UIGrid ctrl_RewardGrid;  //奖励列表
    public UISprite ctrl_Item;
    public UISprite ctrl_Gold;

    public AccountTaskComponent ctrl_task1;
    public AccountTaskComponent ctrl_task2;
    public AccountTaskComponent ctrl_task3;

    public UIProgressBar ctrl_LvProgress; //进度条
    public UILabel ctrl_LabelLvProgress;  //升级经验文字
    public UIButton BtnName;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_AccountUpgradePanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.Normal;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.topBarMode = UITopBarMode.Need;
        openinfo.backgroundType = UIWindowBackground.Main_Bg;
    }

    public override void ResetWindow()
    {
        RefreshWindowData();
    }

    public override void RefreshWindowData()
    {
        AccountPanelData data = WindowData as AccountPanelData;
        RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();

        // barDatacur is used below without a null check, so GetLeaderLvData must return data for
        // the current level; only the next level may be missing.
        LeaderLvData barDatacur = roleProxy.GetLeaderLvData(data.accountLv);
        LeaderLvData barDataNext = roleProxy.GetLeaderLvData(data.accountLv + 1);

        ctrl_LabelName.text = roleProxy.GetRoleData.name;
        ctrl_LabelLv.text = string.Format("Lv.{0}", data.accountLv);
        ctrl_headIcon.spriteName=GlobalFunctions.GetRoleData().headIcon;

        // Table values are in hundredths of a percent: performace 250 shows as 2.5%.
        ctrl_LabelCur1.text = string.Format("{0}:{1}%", Localization.Get("得分加成"),barDatacur.performace / 100f);
        ctrl_LabelCur2.text = string.Format("{0}:{1}%", Localization.Get("金币加成"),barDatacur.gold / 100f);

        // A null next-level entry is treated as max level: bar full, rewards hidden, next-level
        // texts blank.
        if (barDataNext != null)
        {
            // Progress is current experience over the next level's lvl value, e.g. 150 / 600 gives
            // 0.25 and the label "150/600".
            ctrl_LvProgress.value = (float)data.accountExp / barDataNext.lvl;
            ctrl_LabelLvProgress.text = string.Format("{0}/{1}", data.accountExp, barDataNext.lvl);
            ctrl_Item.spriteName = GlobalFunctions.GetProxy<ItemProxy>().GetData(barDataNext.item).iconSmall;
            ctrl_Item.transform.GetChild(0).GetComponent<UILabel>().text = "×" + barDataNext.itemNum;
            ctrl_Gold.transform.GetChild(0).GetComponent<UILabel>().text = "×" + barDataNext.rewardGold;
            ctrl_LabelNext1.text = barDataNext.performace / 100f + "%";
            ctrl_LabelNext2.text = barDataNext.gold / 100f + "%";
            // The grid is repositioned after the reward labels change so its items lay out again.
            ctrl_RewardGrid.repositionNow = true;
            ctrl_RewardGrid.gameObject.SetActive(true);
        }
        else
        {
            ctrl_LvProgress.value = 1;
            ctrl_RewardGrid.gameObject.SetActive(false);
            ctrl_LabelNext1.text = string.Empty;
            ctrl_LabelNext2.text = string.Empty;
            ctrl_LabelLvProgress.text = string.Empty;
        }

        // list must hold at least three TaskInfo entries, one per slot.
        ctrl_task1.SetData(data.list[0]);
        ctrl_task2.SetData(data.list[1]);
        ctrl_task3.SetData(data.list[2]);

        EventDelegate.Set(BtnName.onClick, delegate { GlobalFunctions.OpenPanel(WindowID.WindowID_AccountNamePanel); });
    }

    public void UpdateName(string str)
    {
        ctrl_LabelName.text = str;
    }

}
