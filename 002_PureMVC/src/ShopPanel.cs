/*
 * A shop window with three tab toggles that lists the shop entries of one type. ResetWindow, which
 * RefreshWindowData also uses, takes the type from WindowData (default 3), sends message 3007 and
 * calls ChooseIndex. ChooseIndex remembers the type, starts RefreshList and turns on a toggle.
 * RefreshList reuses or clones grid rows for the entries that pass the gift filter, then reapplies
 * the stored remaining counts through SetBuyNum. shopInfos outlives refreshes and merges updates
 * by id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShopPanel : BaseWindow
{

    public override void InitWindowOnAwake()
    {
        preWindowID = WindowID.WindowID_MainPanel;
        windowID = WindowID.WindowID_ShopPanel;
        base.InitWindowOnAwake();
        openinfo.topBarMode = UITopBarMode.NeedButNoAdd;
        openinfo.windowType = UIWindowType.Normal;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.backgroundType = UIWindowBackground.Main_Bg;
    }

    public override void ResetWindow()
    {
        base.ResetWindow();
        // TopBarPanel.ResetWindow clears this flag, so it is set again on each reset.
        UIController.GetInstance().beforceToShowBack = true;
        int index = 3;
        if (WindowData != null)
        {
            // When present, WindowData must be a boxed int.
            index = (int)WindowData;
        }
        GlobalFunctions.SendMsg("3007");

        ChooseIndex(index);
    }

    public override void RefreshWindowData()
    {
        ResetWindow();
    }

    public void UpdateItem()
    {
        ChooseIndex(selectIndex);
    }

    public UIToggle toggle1;
    public UIToggle toggle2;
    public UIToggle toggle3;

    public UIGrid Grid;
    public UIScrollView ScrollView;

    private int selectIndex;
    /// <summary>
    /// Maps a shop type to a toggle: 3 to toggle1, 2 to toggle2, 4 to toggle3, and any other value,
    /// 0 included, to toggle1. For example, index 4 gives value 2, which turns on toggle3. Index 0
    /// selects a toggle but loads no list.
    /// </summary>
    public void ChooseIndex(int index)
    {
        selectIndex = index;
        if (index != 0)
        {
            StartCoroutine(RefreshList(index));
        }

        int value = 0;

        if (index == 3)
        {
            value = 0;
        }
        else if (index == 2)
        {
            value = 1;
        }
        else if (index == 4)
        {
            value = 2;
        }

        UIToggle[] toggles = { toggle1, toggle2, toggle3 };
        toggles[value].value = true;
    }

    IEnumerator RefreshList(int index)
    {
        // Waits one frame, so the list is filled on the next frame rather than inside ChooseIndex.
        yield return null;

        ShopProxy shopProxy = GlobalFunctions.GetProxy<ShopProxy>();
        List<ShopData> list = shopProxy.GetShopDataByType(index);

        // Drops entries whose item the role proxy reports through IsContainGift, so fewer rows can
        // show than the type has.
        list = list.FindAll(obj =>
        {
            return (!GlobalFunctions.GetProxy<RoleProxy>().IsContainGift(obj.itemId));
        });

        // The child count is read before any cloning, and rows past the filtered list's length are
        // hidden below.
        int count = Grid.transform.childCount;
        GameObject go = null;
        for (int i = 0; i < list.Count; i++)
        {
            if (i < count)
            {
                go = Grid.transform.GetChild(i).gameObject;
            }
            else
            {
                // A new row is cloned from the object filled in the previous iteration.
                go = NGUITools.AddChild(Grid.gameObject, go);
            }

            ShopItemComponent bc = go.GetComponent<ShopItemComponent>();
            go.SetActive(true);
            bc.SetData(list[i], true);
        }
        for (int i = list.Count; i < count; i++)
        {
            Grid.transform.GetChild(i).gameObject.SetActive(false);
        }

         Grid.repositionNow = true;
         ScrollView.ResetPosition();
        // An empty list adds nothing, but the call still reapplies the counts already stored in
        // shopInfos to the freshly filled rows.
        SetBuyNum(new List<ShopItemIfo>());
    }

    // The server's remaining counts (3007's list, one entry after each 3009) are kept and shown on the items sold in limited numbers.
    [HideInInspector]
    List<ShopItemIfo> shopInfos = new List<ShopItemIfo>();

    /// <summary>
    /// RemoveAll followed by Add keeps at most one stored entry per id, with the newest replacing
    /// the older one. Only active rows whose data has buyNum above 0 are updated, since
    /// GetComponentsInChildren skips inactive objects by default.
    /// </summary>
    public void SetBuyNum(List<ShopItemIfo> infos)
    {
        foreach (ShopItemIfo info in infos)
        {
            shopInfos.RemoveAll(obj => obj.id == info.id);
            shopInfos.Add(info);
        }
        foreach (ShopItemComponent item in Grid.GetComponentsInChildren<ShopItemComponent>())
        {
            ShopItemIfo info = shopInfos.Find(obj => item.data != null && item.data.buyNum > 0 && obj.id == item.data.id);
            if (info != null)
            {
                item.SetBuyNum(info.count);
            }
        }
    }
}

[System.Obsolete("暂时废弃，以防以后还会使用暂不删除,2015/12/30")]
public class ShopPanelData
{
    public int defalutIndex;
    public List<ShopItemIfo> shopInfos;
}
