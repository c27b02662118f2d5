/*
 * Mediates the shop window. "SHOPUPDATE_ITEM" makes the open panel redraw its items,
 * "REFRESH_SHOPITEM" passes item data to SetBuyNum, and three tab toggles pick shop pages.
 */
using PureMVC.Interfaces;
using UnityEngine;
public class ShopPanelMediator : UIMediator
{
    public ShopPanelMediator() : base(WindowID.WindowID_ShopPanel)
    {
        RegNotifacationAndHandler("SHOPUPDATE_ITEM", UpdateItem);
        RegNotifacationAndHandler("REFRESH_SHOPITEM", RefreshItem);
    }

    private void RefreshItem(INotification notification)
    {
        if (panel != null)
        {
            // The body may be a whole List<ShopItemIfo> or a single ShopItemIfo, which is wrapped
            // in a one-element list; any other body yields a list holding one null.
            panel.SetBuyNum(notification.Body as System.Collections.Generic.List<ShopItemIfo> ?? new System.Collections.Generic.List<ShopItemIfo> { notification.Body as ShopItemIfo });
        }
    }

    private void UpdateItem(INotification notification)
    {
        if (panel != null)
        {
            panel.UpdateItem();
        }
    }

    protected override void AddEvents()
    {
        UIEventListener.Get(panel.toggle1.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(panel.toggle2.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(panel.toggle3.gameObject).onClick += ToggleHandler;
    }

    private void ToggleHandler(GameObject go)
    {
        // Tabs map by GameObject name and not in order: toggle1 picks index 3, toggle2 index 2 and
        // toggle3 index 4.
        switch (go.name)
        {
            case "toggle1":
                panel.ChooseIndex(3);
                break;

            case "toggle2":
                panel.ChooseIndex(2);
                break;
            case "toggle3":
                panel.ChooseIndex(4);
                break;
        }
    }
    protected override void RemoveEvents()
    {
        UIEventListener.Get(panel.toggle1.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(panel.toggle2.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(panel.toggle3.gameObject).onClick -= ToggleHandler;
    }
    private ShopPanel panel { get { return m_Window as ShopPanel; } }
}
