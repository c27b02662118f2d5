/*
 * Mediates the revive prompt. Revive either succeeds free during the guide, spends one stored
 * revive, or starts a purchase when none remain, while Return closes the prompt and ends the
 * level. Success and level end are announced through notifications, and the game is unpaused after
 * every click.
 */
using System.Collections.Generic;
using UnityEngine;

public class RevivePanelMediator : UIMediator {
    public RevivePanelMediator() : base(WindowID.WindowID_RevivePanel) {
    }
    protected override void AddEvents() {
        EventDelegate.Add(Panel.Button_Revive.onClick, BtnHandler);
        EventDelegate.Add(Panel.Button_Return.onClick, BtnHandler);
    }
    private void BtnHandler() {
        switch (UIButton.current.name) {
            case "Button_Revive":
                RoleData data = GlobalFunctions.GetRoleData();
                if (GlobalVariables.InGuide)
                {
                    GlobalFunctions.ClosePanel(WindowID.WindowID_RevivePanel);
                    SendNotification("RECEIVED_REVIVE_SUCCESS");
                }
                else if (data.mffhCount <= 0)
                {
                    GlobalFunctions.SendNotification("ANYSDK_PAY", (object)10300);
                    DCEvent.onEvent("购买复活", LevelCommand.m_Proxy.GetLevelData.levelId.ToString());
                }
                else
                {
                    // Example: a count of 2 becomes 1 and the revive succeeds.
                    data.mffhCount = data.mffhCount - 1;
                    SendNotification("RECEIVED_REVIVE_SUCCESS");
                    UIController.GetInstance().HideWindow(WindowID.WindowID_RevivePanel);
                }
                break;

            case "Button_Return":
                UIController.GetInstance().HideWindow(WindowID.WindowID_RevivePanel);
               SendNotification("ON_DEAD_END_LEVEL");
                break;
        }
        GlobalFunctions.SetGamePause(false);
    }
    protected override void RemoveEvents() {
        EventDelegate.Remove(Panel.Button_Revive.onClick, BtnHandler);
        EventDelegate.Remove(Panel.Button_Return.onClick, BtnHandler);
    }
    private RevivePanel Panel {
        get { return m_Window as RevivePanel; }
    }
}
