/*
 * Generic confirm popup: it shows the text from a ConfirmWindowData and stores its two callbacks.
 * Confirm calls callBack and cancel calls callBack2, and either path then hides the panel. Button
 * handlers are added on refresh and removed in DestroyWindow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class AffirmPanel : BaseWindow
{
    public UIButton ctrl_Btn_Affirm_Aff;
    public UIButton ctrl_Btn_Affirm_Cancel;
    public UILabel Label_Note;

    public AffirmPanel()
    {

    }
    public override void InitWindowOnAwake()
    {
        base.windowID = WindowID.WindowID_AffirmPanel;
        base.InitWindowOnAwake();
        base.openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        ConfirmWindowData orgData = WindowData as ConfirmWindowData;
        Label_Note.text = orgData.info;
        // The callbacks are replaced on every refresh, so a null callback means that button only
        // hides the panel.
        Callback = orgData.callBack;
        Callback2 = orgData.callBack2;

        EventDelegate.Add(ctrl_Btn_Affirm_Aff.onClick, BtnHandler);
        EventDelegate.Add(ctrl_Btn_Affirm_Cancel.onClick, BtnHandler);

        base.RefreshWindowData();
    }
    public override void DestroyWindow()
    {
        EventDelegate.Remove(ctrl_Btn_Affirm_Aff.onClick, BtnHandler);
        EventDelegate.Remove(ctrl_Btn_Affirm_Cancel.onClick, BtnHandler);
        base.DestroyWindow();
    }
    System.Action<bool> Callback { get; set; }
    System.Action<bool> Callback2 { get; set; }
    void BtnHandler()
    {
        switch (UIButton.current.name)
        {
            case "ctrl_Btn_Affirm_Aff":
                if (Callback != null)
                {
                    // The callback runs before the panel is hidden.
                    Callback(true);
                }
                UIController.GetInstance().HideWindow(WindowID.WindowID_AffirmPanel, null);
                break;
            case "ctrl_Btn_Affirm_Cancel":
                if (Callback2 != null)
                {
                    // Cancel also passes true, so callers can tell the buttons apart only by which
                    // callback fires.
                    Callback2(true);
                }
                UIController.GetInstance().HideWindow(WindowID.WindowID_AffirmPanel, null);
                break;
            default:
                break;
        }
    }
}
