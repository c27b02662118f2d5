/*
 * Mediates the sign-in window, whose only wired control is a close button that hides the window
 * through UIController; the handler is added and removed in matching pairs.
 */
using UnityEngine;
public class SignInPanelMediator : UIMediator
{
    public SignInPanelMediator() : base(WindowID.WindowID_SignInPanel)
    {
        
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.Btn_Close.onClick, OnCloseClick);
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.Btn_Close.onClick, OnCloseClick);
    }

    private void OnCloseClick()
    {
        UIController.GetInstance().HideWindow(WindowID.WindowID_SignInPanel);
    }

    private SignInPanel panel { get { return m_Window as SignInPanel; } }
}
