/*
 * Shows a mail list in a recycled scroll view. Opening the panel resets the tab and the red-dot
 * tips, hooks the row callback and sends requests "6001" and "6005". UpdateInfo takes a mail list,
 * shows either the empty state or the claim-all button, and activates as many pooled rows as there
 * are mails. It then starts UpdateList, which sets the wrap index range and resets the scroll one
 * frame later. OnUpdateItem maps each wrap index back into the stored list, so UpdateInfo must
 * have stored a list before any rows are laid out.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnitySocket;

public class EmailPanel : BaseWindow
{
    public UIToggle ctrl_toggle1;                      // 战报TAB
    public UIToggle ctrl_toggle2;                      // 邮件TAB
    public UIButton ctrl_BtnAllGet;                    // 一键领取按钮
    public UIButton ctrl_BtnClose;                     // - 已不再显示，但也避免报错 - 关闭按钮
    public UISprite ctrl_Sprite_tip1;                  // - 已不再显示，但也避免报错 - 战报TAB红点提示
    public UISprite ctrl_Sprite_tip2;                  // - 已不再显示，但也避免报错 - 邮件TAB红点提示
    public UIWrapContent Wrap_Container;               // 用来重用Item的Wrap脚本
    public UIScrollView Sv_List;                       // 大的Scroll View组件
    public Transform Sprite_None;                      // 没有邮件时显示的部分

    [HideInInspector]
    public int indexType;                              // 第几个Tab被选中

    private List<MailData> list;
    

    public override void InitWindowOnAwake ()
    {
        windowID = WindowID.WindowID_EmailPanel;
        base.InitWindowOnAwake ();
        openinfo.windowType = UIWindowType.Normal;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.topBarMode = UITopBarMode.NeedButNoAdd;
        openinfo.backgroundType = UIWindowBackground.Main_Bg;
    }

    // 刷新界面显示
    public override void RefreshWindowData ()
    {
        ctrl_toggle1.value = true;
        ctrl_BtnClose.gameObject.SetActive(false);
        indexType = 1;
        InitTip();
        // The callback is hooked before the requests below, so rows laid out later are filled
        // through OnUpdateItem.
        Wrap_Container.onInitializeItem = OnUpdateItem;
        // 打开界面后自动请求邮件
        GlobalFunctions.SendMsg("6001", (Int16)MailProxy.EmailType.SYS);
        // 发送一键领取协议，用来检查是否有没领取的邮件，这里不是发送一键，只是检查按钮是否显示
        GlobalFunctions.SendMsg("6005", null);
    }

    // 每个Item创建时的回调
    void OnUpdateItem (GameObject go, int index, int realIndex)
    {
        // Wrap indices run from 1 - count up to 0 (see UpdateList), so negating one gives a list
        // index; with 5 mails, realIndex -3 becomes 3.
        realIndex = realIndex < 0 ? -realIndex : realIndex;
        MailData md = null;
        // An index past the end of the list, for example after the list shrinks, leaves the row as
        // it was.
        if (list.Count > realIndex)
        {
            md = list [realIndex];
        }
        if (md != null)
        {
            go.GetComponent<MailItem>().UpdateInfo(list[realIndex]);
        }
    }

    // 此窗口做了Toggle化，当在战报或者邮件中间切换时，调用此方法7002
    public void UpdateInfo(List<MailData> tlist)
    {
        list = tlist;
        Sprite_None.gameObject.SetActive(list.Count <= 0);
        ctrl_BtnAllGet.gameObject.SetActive(list.Count > 0);

        // Pooled rows beyond the mail count are hidden; with 3 mails and 8 children, children 3 to
        // 7 go inactive.
        int count = Wrap_Container.transform.childCount;
        for (int i = 0; i < count; ++i)
        {
            if (i >= list.Count)
            {
                Wrap_Container.transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                Wrap_Container.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        StartCoroutine(UpdateList());
    }

    // 简单来说，就是初始化Wrap下面的物品
    IEnumerator UpdateList()
    {
        // Yielding a plain value makes Unity resume on the next frame, after the row activation
        // above has taken effect.
        yield return 3f;
        // 此数值是由计算而来，与Item数量和Wrap、ScrollView下面的两个数值有关
        Wrap_Container.minIndex = 1 - list.Count;
        Wrap_Container.maxIndex = 0;
        // A wrap that is already running is re-laid out in place; a disabled one is switched on
        // instead.
        if (Wrap_Container.enabled)
        {
            Wrap_Container.SortAlphabetically();
        }
        else
        {
            Wrap_Container.enabled = true;
        }
        Sv_List.ResetPosition();
    }

    public void InitTip()
    {
        ctrl_Sprite_tip1.gameObject.SetActive(false);
        ctrl_Sprite_tip2.gameObject.SetActive(false);
    }

    /// <summary>
    /// This only turns a tip on: SYS lights tip1 and FRI lights tip2, while other types or isShow
    /// false change nothing. InitTip is what turns them off.
    /// </summary>
    public void TipShow(int type, bool isShow)
    {
        if (type == (int)MailProxy.EmailType.SYS  &&  isShow)
        {
            ctrl_Sprite_tip1.gameObject.SetActive(true);
        }
        else if (type == (int)MailProxy.EmailType.FRI  &&  isShow)
        {
            ctrl_Sprite_tip2.gameObject.SetActive(true);
        }
    }
}
