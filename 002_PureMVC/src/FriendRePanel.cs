/*
 * Recommended-friend window. WindowData must be a List<ReFriendData>; ResetWindow hands it to
 * FrePageOne and turns on the first toggle when togindex is 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnitySocket;

public class FriendRePanel : BaseWindow
{
    public FrePageOne FrePageOne;

    public UILabel ctrl_Label_Tip;              //没好友的提示
    public UILabel ctrl_Label_Tip2;              //模板列表为空的提示

    public UIToggle ctrl_toggle1;   //领取推荐好友奖励
    public UIToggle ctrl_toggle2;   //检查 


    /// <summary>
    /// 判断领取还是不领取
    /// </summary>
    [HideInInspector]
    public int togindex = 0;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_FriendRePanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.Normal;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.topBarMode = UITopBarMode.Need;
        openinfo.backgroundType = UIWindowBackground.DrawCard_Bg;
    }

    public override void RefreshWindowData()
    {
        // On every refresh the first tip is shown and the second hidden, before the list is
        // applied.
        ctrl_Label_Tip.gameObject.SetActive(true);
        ctrl_Label_Tip2.gameObject.SetActive(false);

        ResetWindow();
        base.RefreshWindowData();
    }

    public override void ResetWindow()
    {
        //把传来的list放入
        List<ReFriendData> tRF = (List<ReFriendData>)WindowData;
        // With up to two entries, only the first goes to UpdateFriItem, and an empty list shows
        // none; with three or more, the whole list goes to AddFriItem. With 2 entries, only tRF[0]
        // is passed.
        if (tRF.Count <= 2)
        {
            if (tRF.Count > 0)
            {
                FrePageOne.UpdateFriItem(tRF[0]);
            }
        }
        else
        {
            //界面默认显示两个推荐好友的信息
            FrePageOne.AddFriItem(tRF);
        }

        if (togindex == 0)
        {
            ctrl_toggle1.value = true;
        }

        base.ResetWindow();
    }

}
