/*
 * Mediates the two-page friends window: page one lists friends and page two lists incoming
 * applications. The first tab sends "7001"; the second tab switches to page two and sends "7009".
 * Notifications then refresh the pages from the lists held by FriendProxy. Both scrolling wrap
 * contents put two entries on each row item, so row realIndex r shows list entries 2|r| and
 * 2|r|+1.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using System;
public class FriendMediator : UIMediator
{
    public FriendMediator()
        : base(WindowID.WindowID_FriendPanel)
    {

        RegNotifacationAndHandler("UPDATE_FRIENDRAWINFO", UpdateFriendRaw);
        RegNotifacationAndHandler("REMVOE_FRIEND", RemoveFriend);
        RegNotifacationAndHandler("UPDATE_FRIENDAPP", UpdateFriendApp);
        RegNotifacationAndHandler("UPDATE_FRIPENDAPPLIST", UpdateFriendAppList);
        // Shows page one and checks the first tab; this is the handler that brings page one back
        // into view.
        RegNotifacationAndHandler("UPDATE_FRITOG", (notification) => {
            Panel.FPageOne.gameObject.SetActive(true);
            Panel.FPageTwo.gameObject.SetActive(false);
            Panel.ctrl_toggle1.value = true;
        });
    }

    protected override void AddEvents()
    {
        UIEventListener.Get(Panel.ctrl_toggle1.gameObject).onClick += ToggleHandler;
        UIEventListener.Get(Panel.ctrl_toggle2.gameObject).onClick += ToggleHandler;
        EventDelegate.Add(Panel.FPageOne.Btn_Add.onClick, BtnHandler);
        EventDelegate.Add(Panel.FPageOne.Btn_Send.onClick, BtnHandler);
        EventDelegate.Add(Panel.FPageTwo.Btn_Refuse.onClick, BtnHandler);
        EventDelegate.Add(Panel.FPageTwo.Btn_App.onClick, BtnHandler);

        // A fresh delegate is built here and in RemoveEvents; removal still works because
        // delegates with the same target and method compare equal.
        Panel.FPageOne.Wrap_PageOneContainer.onInitializeItem +=
            new UIWrapContent.OnInitializeItem(OnWrapInitializeMaterials);
        Panel.FPageTwo.Wrap_PageTwoContainer.onInitializeItem +=
            new UIWrapContent.OnInitializeItem(OnWrapInitializeMaterials2);
        base.AddEvents();
    }

    protected override void RemoveEvents()
    {
        UIEventListener.Get(Panel.ctrl_toggle1.gameObject).onClick -= ToggleHandler;
        UIEventListener.Get(Panel.ctrl_toggle2.gameObject).onClick -= ToggleHandler;
        Panel.FPageOne.Wrap_PageOneContainer.onInitializeItem -=
            new UIWrapContent.OnInitializeItem(OnWrapInitializeMaterials);
        Panel.FPageTwo.Wrap_PageTwoContainer.onInitializeItem -=
            new UIWrapContent.OnInitializeItem(OnWrapInitializeMaterials2);
        EventDelegate.Remove(Panel.FPageOne.Btn_Add.onClick, BtnHandler);
        EventDelegate.Remove(Panel.FPageOne.Btn_Send.onClick, BtnHandler);
        EventDelegate.Remove(Panel.FPageTwo.Btn_Refuse.onClick, BtnHandler);
        EventDelegate.Remove(Panel.FPageTwo.Btn_App.onClick, BtnHandler);
        base.RemoveEvents();
    }

    void BtnHandler()
    {
        switch (UIButton.current.name)
        {
            // Add selects the first tab and sends "7003" with no body.
            case "Btn_Add":
                Panel.ctrl_toggle1.value = true;
                GlobalFunctions.SendMsg("7003", null);
                break;
            case "Btn_Send":
                Panel.FPageOne.SendGetOrGive();
                break;
            case "Btn_Refuse":
                // BtnOnclick(true) refuses and BtnOnclick(false) approves.
                Panel.FPageTwo.BtnOnclick(true);
                break;
            case "Btn_App":
                Panel.FPageTwo.BtnOnclick(false);
                break;
        }
    }

    void ToggleHandler(GameObject go)
    {
        switch (go.name)
        {
            case "ctrl_toggle1":
                // Only sends the request; page one is not activated here.
                GlobalFunctions.SendMsg("7001", null);
                break;
            case "ctrl_toggle2":
                Panel.FPageOne.gameObject.SetActive(false);
                Panel.FPageTwo.gameObject.SetActive(true);
                GlobalFunctions.SendMsg("7009", null);
                break;
        }
    }

    void OnWrapInitializeMaterials(GameObject go, int wrapIndex, int realIndex)
    {
        List<FriendData> FriendList = GlobalFunctions.GetProxy<FriendProxy>().GetFriendList;
        // The empty-state sprite is updated on every item initialisation from the current friend
        // count.
        Panel.FPageOne.Sprite_None.gameObject.SetActive(FriendList.Count <= 0);
        // Abs is applied because wrap indices can be negative. For example, realIndex -3 fills
        // entries 6 and 7.
        int dWrapIndex = 2 * Mathf.Abs(realIndex);
        int preP, nextP;
        preP = dWrapIndex;
        nextP = dWrapIndex + 1;
        Panel.FPageOne.UpEItem(go, preP, FriendList);
        Panel.FPageOne.UpEItem(go, nextP, FriendList);
    }

    void OnWrapInitializeMaterials2(GameObject go, int wrapIndex, int realIndex)
    {
        List<SendAppData> SendAppList = GlobalFunctions.GetProxy<FriendProxy>().GetSendAppList;
        int dWrapIndex = 2 * Mathf.Abs(realIndex);
        int preP, nextP;
        preP = dWrapIndex;
        nextP = dWrapIndex + 1;
        Panel.FPageTwo.UpEItem(go, preP, SendAppList);
        Panel.FPageTwo.UpEItem(go, nextP, SendAppList);
    }

    #region C->C

    public void UpdateFriendAppList(INotification notification)
    {
        if (Panel != null)
        {
            Panel.FPageOne.gameObject.SetActive(false);
            Panel.FPageTwo.gameObject.SetActive(true);

            List<SendAppData> SendAppList = GlobalFunctions.GetProxy<FriendProxy>().GetSendAppList;
            Panel.FPageTwo.Sprite_None.gameObject.SetActive(SendAppList.Count <= 0);
            // Includes inactive items. Every item is hidden first, then the first
            // SendAppList.Count items are filled in order, and entries beyond the existing item
            // count get no item.
            FriendAppItem[] Items = Panel.FPageTwo.Wrap_PageTwoContainer.GetComponentsInChildren<FriendAppItem>(true);
            foreach (FriendAppItem item in Items)
            {
                item.gameObject.SetActive(false);
            }
            for (int i = 0; i < SendAppList.Count; i++)
            {
                FriendAppItem inputItem = null;
                if (i < Items.Length)
                {
                    inputItem = Items[i];
                }
                if (inputItem != null)
                {
                    inputItem.UpItem(SendAppList, i);
                }
            }
            // Scroll position is reset after refilling so the list starts at the top.
            Panel.FPageTwo.Sv_List2.ResetPosition();
            Panel.FPageTwo.Go_PTItem.gameObject.SetActive(false);
            Panel.FPageTwo.IsShowSendButton();
        }
    }
    private void UpdateFriendApp(INotification notification)
    {
        if (Panel != null)
        {
            // Removes an item from the application page, then re-evaluates the send button and the
            // empty-state sprite from the proxy's current list.
            Panel.FPageTwo.removeItem();
            Panel.FPageTwo.IsShowSendButton();
            List<SendAppData> SendAppList = GlobalFunctions.GetProxy<FriendProxy>().GetSendAppList;
            Panel.FPageTwo.Sprite_None.gameObject.SetActive(SendAppList.Count <= 0);
        }
    }
    private void UpdateFriendRaw(INotification notification)
    {
        // The body must be a short array of at least four values, passed in order to UpdateInfo.
        short[] param = (short[])notification.Body;
        if (Panel != null)
        {
            Panel.FPageOne.UpdateInfo(param[0], param[1], param[2], param[3]);
        }
    }
    public void RemoveFriend(INotification notification)
    {
        if (Panel != null)
        {
            // Removes an item from the friend page and re-evaluates the send button.
            Panel.FPageOne.removeItem();
            Panel.FPageOne.IsShowSendButton();
        }
    }
    #endregion
    /// <summary>
    /// Null when no window is loaded or m_Window is not a FriendPanel.
    /// </summary>
    FriendPanel Panel
    {
        get
        {
            return m_Window as FriendPanel;
        }
    }
}
