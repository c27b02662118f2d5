/*
 * Mediates the rank window. It forwards RankPanelData from "UPDATE_RANKLIST" notifications to the
 * open panel, and turns clicks on four tab toggles and a rule button into panel calls. The same
 * delegates are wired in AddEvents and unwired in RemoveEvents.
 */
using PureMVC.Interfaces;
using UnityEngine;
public class RankPanelMediator : UIMediator
{
    public RankPanelMediator() : base(WindowID.WindowID_RankPanel)
    {
        RegNotifacationAndHandler("UPDATE_RANKLIST", UpdateList);
    }

    private void UpdateList(INotification obj)
    {
        // "as" yields null when the body is not RankPanelData, and that null is passed to
        // UpdateRank unchanged.
        RankPanelData data = obj.Body as RankPanelData;
        if (panel != null)
        {
            panel.UpdateRank(data);
        }
    }

    protected override void AddEvents()
    {
        UIEventListener.Get(panel.toggle1.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(panel.toggle2.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(panel.toggle3.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(panel.toggle4.gameObject).onClick += ToggleHandler;
        EventDelegate.Add(panel.BtnRule.onClick, BtnHandler);
    }
    private void ToggleHandler(GameObject go)
    {
        // Tabs are told apart by GameObject name, so "toggle1" to "toggle4" select indices 0 to 3;
        // any other name does nothing.
        switch (go.name)
        {
            case "toggle1":
                panel.ChooseIndex(0);
                break;
            case "toggle2":
                panel.ChooseIndex(1);
                break;
            case "toggle3":
                panel.ChooseIndex(2);
                break;
            case "toggle4":
                panel.ChooseIndex(3);
                break;
        }
    }
    protected override void RemoveEvents()
    {
        UIEventListener.Get(panel.toggle1.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(panel.toggle2.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(panel.toggle3.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(panel.toggle4.gameObject).onClick -= ToggleHandler;
        EventDelegate.Remove(panel.BtnRule.onClick, BtnHandler);
    }
    private void BtnHandler()
    {
        GlobalFunctions.OpenPanel(WindowID.WindowID_RankRulePanel, null);
    }
    private RankPanel panel { get { return m_Window as RankPanel; } }
}
