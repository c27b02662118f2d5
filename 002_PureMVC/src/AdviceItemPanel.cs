/*
 * Recommendation popup for a card or a role. RefreshWindowData turns WindowData, either a CardInfo
 * or an int role id, into the four-way `type`. Both buttons go to Btnhandler. On OK, Btnhandler
 * uses `type` to choose the follow-up panel, and on Cancel it closes this panel.
 */
using UnityEngine;

public class AdviceItemPanel : BaseWindow
{
    public UILabel ctrl_LabelTitle;
    public UISprite ctrl_SpriteItem;
    public UILabel ctrl_LabelItemStatus;
    public UILabel ctrl_LabelName;
    public UILabel ctrl_LabelInfo;
    public UIButton ctrl_BtnCancel;
    public UIButton ctrl_BtnOk;
    /// <summary>
    /// Set by RefreshWindowData: 1 is a card not owned, 2 is a card in state 2, 3 is the player's
    /// current role and 4 is another role. Any other value makes OK do nothing.
    /// </summary>
    private int type;
    public AdviceItemPanel()
    {

    }

    public override void InitWindowOnAwake()
    {
        base.windowID = WindowID.WindowID_AdviceItemPanel;
        base.InitWindowOnAwake();
        base.openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        UIController.GetInstance().TopupWindow(windowID);
        if (this.WindowData is CardInfo)
        {
            CardInfo card = this.WindowData as CardInfo;
            // The card config id is groupId * 100 + 1, so group 12 reads config 1201.
            CardData data = GlobalFunctions.GetProxy<CardProxy>().GetData(card.groupId * 100 + 1);
            ctrl_LabelName.text = data.cardName;
            ctrl_LabelInfo.text = data.info;
            GlobalFunctions.SetCardSprite(ctrl_SpriteItem, data);

            // Card state 2 gets the owned status in green; every other state gets the not-obtained
            // status in red.
            if (card.StateType == 2)
            {
                type = 2;
                ctrl_LabelTitle.text = "卡牌升级";
                ctrl_LabelItemStatus.text = "[00ff00]已拥有[-]";
            }
            else
            {
                type = 1;
                ctrl_LabelTitle.text = "卡牌推荐";
                ctrl_LabelItemStatus.text = "[ff0000]未获得[-]";
            }
        }
        else if (this.WindowData is int)
        {
            var curPlayRoleId = ((int)this.WindowData);
            // Role id 0 stands for the player's own role: the real roleId is written back into
            // WindowData, so the OK handler passes a real id on to RoleUpLvPanel.
            if (curPlayRoleId == 0)
            {
                ctrl_LabelTitle.text = "角色升级";
                ctrl_LabelItemStatus.text = "[00ff00]已拥有[-]";
                curPlayRoleId = GlobalFunctions.GetRoleData().roleId;
                this.WindowData = curPlayRoleId;
                type = 3;
            }
            else
            {
                type = 4;
                ctrl_LabelTitle.text = "角色推荐";
                ctrl_LabelItemStatus.text = "[ff0000]未获得[-]";
            }

            LeaderData data = GlobalFunctions.GetProxy<RoleProxy>().GetData(curPlayRoleId);
            ctrl_LabelName.text = data.name;
            ctrl_LabelInfo.text = data.text;
            GlobalFunctions.SetSprite(ctrl_SpriteItem, "charicon", data.icon);
        }

        // Both buttons share Btnhandler, which tells them apart by the clicked button's GameObject
        // name.
        EventDelegate.Add(ctrl_BtnOk.onClick, new EventDelegate.Callback(Btnhandler));
        EventDelegate.Add(ctrl_BtnCancel.onClick, new EventDelegate.Callback(Btnhandler));
    }

    void Btnhandler()
    {
        // Dispatch uses GameObject names, so renaming either button in the scene stops its case
        // from matching.
        switch (UIButton.current.name)
        {
            case "ctrl_BtnOk":
                if (type == 1)
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_LotteryCardPanel, null, false);
                }
                else if (type == 2)
                {
                    // For an owned card, the original CardInfo is passed on to the card operate
                    // panel.
                    GlobalFunctions.OpenPanel( WindowID.WindowID_CardOperatePanel,this.WindowData, false);
                }
                else if (type == 3)
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_RoleUpLvPanel,this.WindowData, false);
                }
                else if (type == 4)
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_SelectRolePanel, null, false);
                }
                break;
            case "ctrl_BtnCancel":
                GlobalFunctions.ClosePanel(windowID, null);
                break;
        }
    }
}
