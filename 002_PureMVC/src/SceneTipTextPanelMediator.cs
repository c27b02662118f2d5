/*
 * Shows score tips from "SCENE_SCORE_TIP" notifications: if the tip window isn't open it is opened
 * with the tip as its data, otherwise the tip goes straight to the open panel.
 */
using PureMVC.Interfaces;
using UnityEngine;

public class SceneTipTextPanelMediator : UIMediator
{
    public SceneTipTextPanelMediator() : base(WindowID.WindowID_SceneTipTextPanel)
    {
        RegNotifacationAndHandler("SCENE_SCORE_TIP", ShowTip);
    }

    private void ShowTip(INotification obj)
    {
        // This is a direct cast, so a body that isn't SceneTipData throws here.
        SceneTipData data = (SceneTipData)obj.Body;
        if (panel == null)
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_SceneTipTextPanel, data);
            return;
        }
        panel.ShowTip(data);
    }

    protected override void AddEvents()
    {
        
    }
    protected override void RemoveEvents()
    {
        
    }

    private SceneTipTextPanel panel { get { return m_Window as SceneTipTextPanel; } }
}
