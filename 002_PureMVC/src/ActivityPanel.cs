/*
 * Lists tasks and gifts in two NGUI grids, reusing existing grid children as rows and cloning more
 * when the data outgrows them. RefreshWindowData selects the first toggle, and ChooseIndex sends
 * message "5001" for the everyday task list only while no list is cached. The task list later
 * reaches UpdateTaskList, which caches it for UpdateItem. Because of that cache, UpdateItem works
 * only after a list has arrived. The gift grid is filled by a coroutine one frame after the
 * refresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivityPanel : BaseWindow
{
    public UIToggle ctrl_toggle1;
    public UIGrid ctrl_Grid;
    public UIButton ctrl_BtnClose;
    public UIButton ctrl_BtnRefresh;
    public UILabel ctrl_LabelRefreshCount;
    public UIGrid ctrl_Grid_GIft;
    /// <summary>
    /// Cached task list; its order matches the grid's child order, which UpdateItem relies on when
    /// it maps a list index to a child.
    /// </summary>
    private List<TaskInfo> mList;

    public ActivityPanel()
    {

    }

    public override void InitWindowOnAwake()
    {
        base.windowID = WindowID.WindowID_ActivityPanel;
        base.InitWindowOnAwake();
        base.openinfo.windowType = UIWindowType.Normal;
        base.openinfo.backgroundType = UIWindowBackground.Main_Bg;
        base.openinfo.showMode = UIWindowShowMode.HideOther;
    }

    public void UpdateTaskList(List<TaskInfo> list)
    {
        mList = list;
        int length = ctrl_Grid.transform.childCount;
        // The loop covers the larger of child count and task count. For example, 5 children and 3
        // tasks hides children 3 and 4, and 2 children and 4 tasks clones two new rows.
        int realLength = length > list.Count ? length : list.Count;
        Transform obj = null;
        for (int i = 0; i < realLength; i++)
        {
            if ((i < length) || length == 0)
            {
                obj = ctrl_Grid.transform.GetChild(i);
                if (i >= list.Count)
                {
                    obj.gameObject.SetActive(false);
                }
                else
                {
                    obj.GetComponent<ActivityTaskComponent>().SetData(list[i]);
                    obj.gameObject.SetActive(true);
                }
            }
            else
            {
                // A new row is cloned from obj, which still holds the previous row, so each clone
                // copies the row before it.
                GameObject newObj = NGUITools.AddChild(ctrl_Grid.gameObject, obj.gameObject);
                newObj.GetComponent<ActivityTaskComponent>().SetData(list[i]);
                newObj.gameObject.SetActive(true);
                obj = newObj.transform;
            }
        }
        ctrl_Grid.repositionNow = true;

    }

    public void UpdateItem(TaskInfo item)
    {
        // Tasks are matched by configId; an item whose configId is not in the cached list changes
        // nothing.
        int index = mList.FindIndex((info) =>
        {
            return info.configId == item.configId;
        });
        if (index != -1)
        {
            mList[index] = item;
            // The child at the same index is taken as this task's row, because UpdateTaskList
            // fills the children in list order.
            Transform trans = ctrl_Grid.transform.GetChild(index);
            if (trans != null)
            {
                trans.GetComponent<ActivityTaskComponent>().SetData(item);
            }
        }
    }

    public override void RefreshWindowData()
    {
        base.RefreshWindowData();

        DCEvent.onEvent("OpenActivityPanel");
        ChooseIndex(0);
        this.StartCoroutine( UpdateGiftList());
    }

    IEnumerator UpdateGiftList()
    {
        // The gift list is read one frame after the refresh, not during it.
        yield return null;
        List<GiftData> list = GlobalFunctions.GetProxy<GiftProxy>().getGiftList();

        int len = list.Count;
        Transform trans = null;
        for (int i = 0; i < len; i++)
        {
            ActivityGiftComponent component;
            // Existing gift rows are reused by index; past them, new rows are cloned from trans,
            // the last row reused.
            if (i < ctrl_Grid_GIft.transform.childCount)
            {
                trans = ctrl_Grid_GIft.transform.GetChild(i);
                component = trans.GetComponent<ActivityGiftComponent>().gameObject.GetComponent<ActivityGiftComponent>();
            }
            else
            {
                GameObject go = NGUITools.AddChild(ctrl_Grid_GIft.gameObject, trans.gameObject);
                component = go.GetComponent<ActivityGiftComponent>();
            }

            component.SetData(list[i]);
        }
        ctrl_Grid_GIft.repositionNow = true;
    }

    public void ChooseIndex(int index)
    {
        // Only one toggle exists, so index must be 0.
        UIToggle[] toggles = { ctrl_toggle1 };
        toggles[index].value = true;

        // The request goes out only while no list is cached, so later refreshes reuse the cached
        // list.
        if (index == 0 && mList == null)
        {
            GlobalFunctions.SendMsg("5001", (short)TaskType.EveryDay);
        }
    }
}

/// <summary>
/// Pairs a refresh count with a task list; nothing in this file reads it.
/// </summary>
public class ActivityPanelInfo
{
    public short refreshCount;
    public List<TaskInfo> list;
}
