/*
 * Mediates the two-page stage preparation window. Page 1 shows item counts and a gift button, and
 * page 2 shows ranking info with two ranking tabs and a rule button. Items picked for the run
 * collect in openItem through push and unpush notifications. Pressing Go checks power, hands that
 * list to ItemProxy and sends message "1007" with the stage id. Other buttons open card panels or
 * the rule panel.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

public class StagePreparePanelMediator : UIMediator
{
    /// <summary>
    /// Item ids chosen for the next run, added and removed by notifications; Add allows duplicates
    /// and Remove drops only the first match.
    /// </summary>
    private List<int> openItem = new List<int>();

    public StagePreparePanelMediator() : base(WindowID.WindowID_StagePreparePanel)
    {
        RegNotifacationAndHandler("UPDATE_ITEM_COUNT", UpdateItem);
        RegNotifacationAndHandler("UPDATE_WJRANK_INFO", UpdateRankInfo);
        RegNotifacationAndHandler("PUSH_OPEN_ITEM_WJ", PushOpenItem);
        RegNotifacationAndHandler("NOPUSE_OPEN_ITEM_WJ", UnPushOpenItem);
        RegNotifacationAndHandler("UPDATE_WJ_GIFTBUTTON", UpdateGiftTex);
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(Panel.ButtonGo.onClick, BtnHandler);
        EventDelegate.Add(Panel.SpriteQc.onClick, BtnHandler);
        EventDelegate.Add(Panel.SpriteTx.onClick, BtnHandler);
        EventDelegate.Add(Panel.SpriteHb.onClick, BtnHandler);
        EventDelegate.Add(Panel.Page2.Btngz.onClick, BtnHandler);
        UIEventListener.Get(Panel.Page2.BtnJD.gameObject).onClick += BtnHandler1;
        UIEventListener.Get(Panel.Page2.BtnHY.gameObject).onClick += BtnHandler1;
        // Cleared on each AddEvents so picks from an earlier opening don't carry over.
        openItem.Clear();
        base.AddEvents();
    }

    private void UpdateGiftTex(INotification obj)
    {
        if (Panel != null)
        {
            Panel.Page1.ShowGiftTex();
        }
    }

    private void UnPushOpenItem(INotification obj)
    {
        openItem.Remove((int)obj.Body);
    }

    private void PushOpenItem(INotification obj)
    {
        openItem.Add((int)obj.Body);
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(Panel.ButtonGo.onClick, BtnHandler);
        EventDelegate.Remove(Panel.SpriteQc.onClick, BtnHandler);
        EventDelegate.Remove(Panel.SpriteTx.onClick, BtnHandler);
        EventDelegate.Remove(Panel.SpriteHb.onClick, BtnHandler);
        UIEventListener.Get(Panel.Page2.BtnJD.gameObject).onClick -= BtnHandler1;
        UIEventListener.Get(Panel.Page2.BtnHY.gameObject).onClick -= BtnHandler1;
        EventDelegate.Remove(Panel.Page2.Btngz.onClick, BtnHandler);
        base.RemoveEvents();
    }

    private void BtnHandler1(GameObject go)
    {
        // The two ranking tabs send "4005" with a short argument: BtnJD sends 1 and BtnHY sends 2.
        switch (go.name)
        {
            case "BtnHY":
                GlobalFunctions.SendMsg("4005", (short)2);
                break;

            case "BtnJD":
                GlobalFunctions.SendMsg("4005", (short)1);
                break;
        }
    }

    private void BtnHandler()
    {
        switch (UIButton.current.name)
        {
            case "ButtonGo":
                // The window data holds the stage id as text; int.Parse throws if it isn't an
                // integer.
                int id = int.Parse(Panel.WindowData.ToString());
                LevelData level = GlobalFunctions.GetProxy<LevelDataProxy>().GetLevelData(id);
                // A level missing from LevelDataProxy skips the power check and still starts.
                if (level != null)
                {
                    // Example: costSp 6 with power 5 opens the power purchase prompt and stops;
                    // with power 6 the stage starts.
                    if (level.costSp > GlobalFunctions.GetRoleData().power)
                    {
                        GlobalFunctions.BuyTili(GlobalFunctions.GetPublicText(7003));
                        return;
                    }
                }
                GlobalFunctions.GetProxy<ItemProxy>().RoleOpenItemList = openItem;
                GlobalFunctions.SendMsg("1007", id);
                break;

            case "SpriteQc":
                GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Mount);
                break;

            case "SpriteHb":
                GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Pet);
                break;

            case "SpriteTx":
                GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Skill);
                break;

            case "Btngz":
                GlobalFunctions.OpenPanel(WindowID.WindowID_RankRulePanel, null);
                break;
        }
    }
    private void UpdateItem(INotification notification)
    {
        // The body must be an object[] of boxed ints {index, count}; the casts run before the
        // panel check, so a bad body throws even when the window is closed.
        object[] obj = (object[])notification.Body;
        int index = (int)obj[0];
        int count = (int)obj[1];
        if (Panel != null)
        {
            Panel.Page1.UpdateItemCount(index, count);
            SoundManager.GetInstance().PlaySound(SoundType.BUYITEM);
        }
    }

    private void UpdateRankInfo(INotification notification)
    {
        List<RankItemInfo> infolist = (List<RankItemInfo>)notification.Body;
        if (Panel != null)
        {
            Panel.Page2.InitPage2(infolist);
        }
    }
    private StagePreparePanel Panel { get { return m_Window as StagePreparePanel; } }
}
