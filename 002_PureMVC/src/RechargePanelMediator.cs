/*
 * Mediates the recharge window; one shared click handler serves both of its buttons, and the close
 * button hides the window through UIController.
 */
using PureMVC.Interfaces;
using UnityEngine;

public class RechargePanelMediator : UIMediator
{
    public RechargePanelMediator() : base(WindowID.WindowID_RechargePanel)
    {

    }
    protected override void AddEvents()
    {
        EventDelegate.Add(panel.ctrl_Btn_Close.onClick, BtnHandler);
        EventDelegate.Add(panel.ctrl_Btn_Cz.onClick, BtnHandler);
    }
    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.ctrl_Btn_Close.onClick, BtnHandler);
        EventDelegate.Remove(panel.ctrl_Btn_Cz.onClick, BtnHandler);
    }
    private void BtnHandler()
    {
        // UIButton.current is the NGUI button whose onClick is firing, so the case labels must
        // match the button GameObject names exactly.
        switch (UIButton.current.name)
        {
            case "ctrl_Btn_Close":
                UIController.GetInstance().HideWindow(WindowID.WindowID_RechargePanel);
                break;
            case "ctrl_Btn_Cz":
                //充值
                break;
        }
    }
    private RechargePanel panel { get { return m_Window as RechargePanel; } }
}
