/*
 * Handles the level-failure window. Continue retries the level whose id is the first element of
 * the window's int[] data. It first checks that the role has enough power for the level's cost and
 * shows tip 7003 if not; otherwise it sends "1007". Return clears all windows and opens the stage
 * zone panel. Advice opens a randomly chosen suggestion.
 */
using UnityEngine;
using System;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class FailResultPanelMediator : UIMediator
{

    public FailResultPanelMediator()
        : base(WindowID.WindowID_FailResultPanel)
    {
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.ctrl_Button_Continue.onClick, BtnHandler);
        EventDelegate.Add(panel.ctrl_Button_Return.onClick, BtnHandler);
        EventDelegate.Add(panel.ctrl_Button_advice.onClick, BtnHandler);
    }

    void BtnHandler()
    {
        switch (UIButton.current.name)
        {
            case "ctrl_Button_Continue":
                GlobalVariables.isCheckPass = false;
                // The window must be opened with an int array whose first element is the level id.
                int[] temp = panel.WindowData as int[];
                int levelId = temp[0];
                LevelDataProxy proxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                LevelData data = proxy.GetLevelData(levelId);
                // When no level data is found, the power check is skipped and the retry request is
                // still sent.
                if (data != null)
                {
                    if (data.costSp > GlobalFunctions.GetRoleData().power)
                    {
                        // Returning here means no retry request is sent when power is below the
                        // level's cost.
                        GlobalFunctions.SendTipMsg(7003);
                        return;
                    }
                }
                GlobalFunctions.SendMsg("1007", levelId);
                break;
            case "ctrl_Button_Return":
                UIController.GetInstance().ClearAllWindow(0);
				GlobalFunctions.OpenPanel(WindowID.WindowID_UI_StageZonePanel);
                break;
            case "ctrl_Button_advice":
                DoPowerTip();
                break;
        }
    }

    private void DoPowerTip()
    {
        System.Random r = new System.Random();
        // Next(1, 100) yields 1 to 99, so values 51 to 99 (49 of 99) suggest a card and 1 to 50
        // (50 of 99) suggest the lead role.
        int n = r.Next(1, 100);
        if (n > 50)
        {
            // Next(2, 4) yields 2 or 3, used as the card type to pick from; the next draw picks a
            // random card from that list.
            n = r.Next(2, 4);
            List<CardInfo> infos = GlobalFunctions.GetProxy<CardProxy>().GetCardListByType(n);
            n = r.Next(0, infos.Count);
            GlobalFunctions.OpenPanel(WindowID.WindowID_AdviceItemPanel, infos[n]);
        }
        else
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_AdviceItemPanel, GlobalFunctions.GetProxy<RoleProxy>().GetLeadRId());
        }

    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.ctrl_Button_Continue.onClick, BtnHandler);
        EventDelegate.Remove(panel.ctrl_Button_Return.onClick, BtnHandler);
        EventDelegate.Remove(panel.ctrl_Button_advice.onClick, BtnHandler);
    }


    FailResultPanel panel
    {
        get
        {
            return m_Window as FailResultPanel;
        }
    }
}
