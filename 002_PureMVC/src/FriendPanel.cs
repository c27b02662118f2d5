/*
 * Friend list window. Opening it runs the FRIEND_GUIDE step check, selects the first tab and calls
 * ResetWindow. ResetWindow shows page one, sends "7015" and fills the pooled FriendItem rows from
 * FriendProxy's current list. Rows are reused rather than created, so friends beyond the pooled
 * row count are not shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnitySocket;

public class FriendPanel : BaseWindow
{
    public UIToggle ctrl_toggle1;   //我的好友
    public UIToggle ctrl_toggle2;   //添加好友 
    public FriendPageOne FPageOne;
    public FriendPageTwo FPageTwo;

    public Transform Sprite_None;
    public Transform mask;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_FriendPanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.Normal;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.topBarMode = UITopBarMode.Need;
        openinfo.backgroundType = UIWindowBackground.Main_Bg;
    }

    // 刷新界面显示
    public override void RefreshWindowData()
    {
        GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.FRIEND_GUIDE);

        ctrl_toggle1.value = true;

        mask.gameObject.SetActive(false);

        ResetWindow();
        base.RefreshWindowData();
    }

    public override void ResetWindow()
    {
        FPageOne.gameObject.SetActive(true);
        FPageOne.IsShowSendButton();
        //打开界面显示第一个的样子
        FPageTwo.gameObject.SetActive(false);

        GlobalFunctions.SendMsg("7015",null);
        // The list is read right after the request is sent, so it holds whatever FriendProxy has
        // at this moment.
        List<FriendData> fllist = GlobalFunctions.GetProxy<FriendProxy>().GetFriendList;

        Sprite_None.gameObject.SetActive(fllist.Count <= 0);    

        // The true argument also collects inactive rows, so every pooled row is hidden first and
        // only rows for existing friends are filled.
        FriendItem[] ftim = FPageOne.Wrap_PageOneContainer.GetComponentsInChildren<FriendItem>(true);
        foreach (var item in ftim)
        {
            item.gameObject.SetActive(false);
        }
        for (int i = 0; i < fllist.Count; i++)
        {
            FriendItem tft = null;
            if (i < ftim.Length)
            {
                tft = ftim[i];
            }
            if (tft != null)
            {
                // UpItem receives the whole list plus the index, not a single entry.
                tft.UpItem(fllist, i);             
            }
        }
        UIScrollView SV = FPageOne.GetComponentInChildren<UIScrollView>();  //Scroll View
        // Scrolls back to the start after the rows change.
        SV.ResetPosition();

        //隐藏模板
        FPageOne.Go_Item.gameObject.SetActive(false);
        FPageTwo.Go_PTItem.gameObject.SetActive(false);

        base.ResetWindow();
    }
        
}
