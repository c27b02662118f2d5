/*
 * Fills the endless-mode result popup from WindowData, an int array holding the score and then the
 * gold. It counts the score, gold and best-score labels up from 0 and formats the rank line with
 * the role's rankqg.
 */
using UnityEngine;

public class EndlessPanel : BaseWindow
{
    // 沙漠战场(无尽)界面

    public UILabel ctrl_Label_Info;
    public UILabel ctrl_Label_Gold;
    public UILabel ctrl_Label_Score;

    public UIButton ctrl_Button_Continue;
    public UIButton ctrl_Button_Return;

    public UILabel ctrl_Label_History;


    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_EndlessPanel;
        base.InitWindowOnAwake();
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        // WindowData must be an int[] with at least two entries; anything else fails at the
        // indexing below.
        int[] tdata = this.WindowData as int[];

        ctrl_Label_Score.text = "0";
        ctrl_Label_Gold.text = "0";
        int score = tdata[0];
        int gold = tdata[1];
        TweenNumber.Begin(ctrl_Label_Score, 0, score, false, 2);
        TweenNumber.Begin(ctrl_Label_Gold , 0, gold, true, 1);

        RoleData role = GlobalFunctions.GetRoleData();

        // The best score is the larger of this run and the stored wjpoints; a score of 120 against
        // a stored 90 shows 120.
        int history = (score > role.wjpoints ? score : role.wjpoints);  //历史最高
        TweenNumber.Begin(ctrl_Label_History, 0, history, false, 1);

        string info = Localization.Get("您已超过全国{0}%的玩家");
        ctrl_Label_Info.text = string.Format(info, role.rankqg);

    }

}
