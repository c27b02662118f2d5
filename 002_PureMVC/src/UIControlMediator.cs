/*
 * Routes "OPEN_PANEL" notifications: the main and shop windows go through an "OPEN_NORMALSCENE"
 * scene load that carries the window id and data, and every other window is shown directly by
 * UIController.
 */
using PureMVC.Interfaces;
using UnityEngine;

public class UIControlMediator : BaseMediator
{
    public UIControlMediator() : base("UIControlMediator")
    {
        RegNotifacationAndHandler("OPEN_PANEL", OpenPanel);
    }

    private void OpenPanel(INotification obj)
    {
        OpenPanelInfo info = obj.Body as OpenPanelInfo;
        if (info.windowId == WindowID.WindowID_MainPanel || info.windowId == WindowID.WindowID_ShopPanel)
        {
            SendNotification("OPEN_NORMALSCENE", new SceneLoadInfo() { sceneName = "S_Zhuchangjing_01", wid = info.windowId, data = ShowWindowData.Create(info.data, info.cancelRefresh) });
        }
        else
        {
            UIController.GetInstance().ShowWindow(info.windowId, ShowWindowData.Create(info.data, info.cancelRefresh));
        }
    }
}

/// <summary>
/// Payload of "OPEN_PANEL": the window to open, its data, and the cancelRefresh flag passed to
/// ShowWindowData.Create.
/// </summary>
public class OpenPanelInfo
{
    public WindowID windowId;
    public object data;
    public bool cancelRefresh;
}
