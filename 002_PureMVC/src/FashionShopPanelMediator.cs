/*
 * Connects the fashion shop window to its controls and to purchase results. Four category toggles
 * select panel index 0 to 3, and the buy-total button asks the panel to buy. FASHION_BUYOK passes
 * the list of bought ids to the panel so it can refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class FashionShopPanelMediator : UIMediator {

    public FashionShopPanelMediator()
        : base(WindowID.WindowID_FashionShopPanel)
    {
        RegNotifacationAndHandler("FASHION_BUYOK", FashionBuyHandler);
    }

    void FashionBuyHandler(INotification obj)
    {
        if (panel != null)
        {
            // The body must be a list of the ids just bought; the cast throws on any other type.
            List<int> boughtIds = (List<int>)obj.Body;
            panel.RefreshAfterBuy(boughtIds);
        }
    }
    protected override void AddEvents()
    {
        UIEventListener.Get(panel.ctrl_toggle1.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(panel.ctrl_toggle2.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(panel.ctrl_toggle3.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(panel.ctrl_toggle4.gameObject).onClick += ToggleHandler;
        // The buy-total button shares ToggleHandler, which tells it apart by its object name.
        UIEventListener.Get(panel.ctrl_BuyTotal.gameObject).onClick += ToggleHandler;
    }

    void ToggleHandler(GameObject go)
    {
        // Toggle names map in order to category indices, so ctrl_toggle1 is 0 and ctrl_toggle4 is
        // 3.
        switch (go.name)
        {
            case "ctrl_toggle1":
                panel.ChooseIndex(0);
                break;
            case "ctrl_toggle2":
                panel.ChooseIndex(1);
                break;
            case "ctrl_toggle3":
                panel.ChooseIndex(2);
                break;
            case "ctrl_toggle4":
                panel.ChooseIndex(3);
                break;
            case "ctrl_BuyTotal":

                panel.BuyTotal();
                break;
        }
    }

    protected override void RemoveEvents()
    {
        UIEventListener.Get(panel.ctrl_toggle1.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(panel.ctrl_toggle2.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(panel.ctrl_toggle3.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(panel.ctrl_toggle4.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(panel.ctrl_BuyTotal.gameObject).onClick -= ToggleHandler;
    }

    FashionShopPanel panel
    {
        get
        {
            return m_Window as FashionShopPanel;
        }
    }
}
