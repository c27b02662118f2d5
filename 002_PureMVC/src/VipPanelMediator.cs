/*
 * Mediates the VIP window, whose close button hides it through UIController; the same handler is
 * added in AddEvents and removed in RemoveEvents.
 */
using UnityEngine;
using System.Collections.Generic;
public class VipPanelMediator : UIMediator
{
    public VipPanelMediator() : base(WindowID.WindowID_VipPanel)
    {
        
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.Btn_Close.onClick, OnClickClose);
    }

    private void OnClickClose()
    {
        UIController.GetInstance().HideWindow(WindowID.WindowID_VipPanel);
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.Btn_Close.onClick, OnClickClose);
    }

    private VipPanel panel { get { return m_Window as VipPanel; } }
}
