/*
 * Mediates the mail window. Each tab toggle requests a mail list with message "6001" and a type (2
 * or 3) and records the tab as index 1 or 2. The Get All button later sends that index as type2 in
 * message "6003". UPDATE_EMAIL hands the received list to the panel, and UPDATE_EMAILTIP resets
 * and then sets per-type tip markers.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using System;

public class EmailMediator : UIMediator
{
    /// <summary>
    /// The current tab, 1 or 2, starting at 1. The Get All closure reads it at click time, so it
    /// always follows the latest toggle.
    /// </summary>
    short index = 1;

    public EmailMediator()
        : base(WindowID.WindowID_EmailPanel)
    {
        RegNotifacationAndHandler("UPDATE_EMAIL", UpdateEmail);
        RegNotifacationAndHandler("UPDATE_EMAILTIP", UpdateEmailTip);
    }

    protected override void AddEvents()
    {
        UIEventListener.Get(Panel.ctrl_toggle1.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(Panel.ctrl_toggle2.gameObject).onClick += ToggleHandler;

        // EventDelegate.Set replaces the button's delegate list instead of appending, so calling
        // AddEvents again does not stack handlers.
        EventDelegate.Set(Panel.ctrl_BtnAllGet.onClick ,delegate() {
            GlobalFunctions.SendMsg("6003", new GetAllTemp() { type = 2, type2 = index });
        });

        EventDelegate.Set(Panel.ctrl_BtnClose.onClick, delegate()
        {
            UIController.GetInstance().HideWindow(Panel.GetID);
        });
        base.AddEvents();
    }

    protected override void RemoveEvents()
    {
        UIEventListener.Get(Panel.ctrl_toggle1.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(Panel.ctrl_toggle2.gameObject).onClick -= ToggleHandler;
        base.RemoveEvents();
    }

    private void UpdateEmail(INotification notification)
    {
        if (Panel == null)
            return;

        List<MailData> infos = (List<MailData>)notification.Body;
        Panel.UpdateInfo(infos);
    }
    private void UpdateEmailTip(INotification notification)
    {
        // Each entry is {mail type id, flag}, and any nonzero flag means the tip for that type is
        // shown.
        List<int[]> tips = (List<int[]>)notification.Body;
        if (Panel != null)
        {
            // Tips are reset first, so types missing from the list stay in their initial state.
            Panel.InitTip();
            foreach (int[] ishow in tips)
            {
                int mailTypeId = ishow[0];
                bool isshow=Convert.ToBoolean(ishow[1]);
                if (Panel != null)
                {
                    Panel.TipShow(mailTypeId, isshow);
                }
            }
        }
    }

    private void ToggleHandler(GameObject go)
    {
        switch (go.name)
        {

            case "ctrl_toggle1":
                GlobalFunctions.SendMsg("6001", (short)2);
                index = 1;
                break;
            case "ctrl_toggle2":
                GlobalFunctions.SendMsg("6001", (short)3);
                index = 2;
                break;
        }
        // Runs for any clicked name; an unrecognised name keeps the previous index.
        Panel.indexType = index;
    }

    EmailPanel Panel
    {
        get
        {
            return m_Window as EmailPanel;
        }
    }

    /// <summary>
    /// Payload for "6003": type is always 2 here, and type2 carries the tab index.
    /// </summary>
    private class GetAllTemp
    {
        public short type;
        public short type2;
    }
}
