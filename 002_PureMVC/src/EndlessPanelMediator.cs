/*
 * Handles the endless-mode result window. Either button first sends UNLOAD_SCENE and then clears
 * all windows. Continue restarts level 39101: offline it loads that level's data locally and sends
 * START_ENDLESS, and online it opens the stage preparation panel with the level id. Return goes
 * back to the main panel.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class EndlessPanelMediator : UIMediator
{

    public EndlessPanelMediator()
        : base(WindowID.WindowID_EndlessPanel)
    {
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.ctrl_Button_Continue.onClick, BtnHandler);
        EventDelegate.Add(panel.ctrl_Button_Return.onClick, BtnHandler);
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.ctrl_Button_Continue.onClick, BtnHandler);
        EventDelegate.Remove(panel.ctrl_Button_Return.onClick, BtnHandler);
    }

    void BtnHandler()
    {
        // Sent before the switch, so every click on this handler unloads the scene whichever
        // button fired.
        SendNotification("UNLOAD_SCENE");
        switch (UIButton.current.name)
        {
            case "ctrl_Button_Continue":
                UIController.GetInstance().ClearAllWindow(0);
                // Offline play starts the level directly from local data instead of going through
                // the preparation panel.
                if (GlobalVariables.beOffline)
                {
                    LevelDataProxy proxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                    LevelData data = proxy.GetLevelData(39101);
                    GlobalFunctions.SendNotification("START_ENDLESS", data);
                }
                else
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_StagePreparePanel, 39101);
                }
                break;
            case "ctrl_Button_Return":
                UIController.GetInstance().ClearAllWindow(0);
                GlobalFunctions.OpenPanel(WindowID.WindowID_MainPanel);
                break;
        }
    }

    EndlessPanel panel
    {
        get
        {
            return m_Window as EndlessPanel;
        }
    }
}
