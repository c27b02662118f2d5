/*
 * Opens the resource-loading window whenever a "LOAD_RESOURCE" notification arrives, passing the
 * notification body through as the window's data; the window has no buttons to wire.
 */
using PureMVC.Interfaces;
using UnityEngine;

public class ResourceLoadPanelMediator : UIMediator
{
    public ResourceLoadPanelMediator() : base(WindowID.WindowID_ResourceLoadPanel)
    {
        RegNotifacationAndHandler("LOAD_RESOURCE", LoadResouce);
    }

    private void LoadResouce(INotification obj)
    {
        GlobalFunctions.OpenPanel(WindowID.WindowID_ResourceLoadPanel, obj.Body);
    }

    protected override void AddEvents()
    {
        
    }
    protected override void RemoveEvents()
    {
        
    }

    private ResourceLoadPanel panel { get { return m_Window as ResourceLoadPanel; } }
}
