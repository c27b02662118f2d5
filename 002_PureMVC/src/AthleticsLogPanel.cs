/*
 * PK log popup built on a UIWrapContent that recycles a fixed set of rows. WindowData is the log
 * list, and rows beyond its count are hidden. An empty-list marker shows when there are no logs. A
 * row's reward click sends message "8009" with that log's pkId, and clicking the mask hides the
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class AthleticsLogPanel : BaseWindow
{
    public UIScrollView ctrl_ScrollView;
    public UIWrapContent ctrl_WrapContent;
    public UISprite ctrl_mask;
    public Transform ctrl_DragSpr;
    public Transform Sprite_None;
    private List<PkLog> list = null;

    public AthleticsLogPanel()
    {

    }

    void Start()
    {
        UIEventListener.Get(ctrl_mask.gameObject).onClick =
          (GameObject obj) =>
          {
              UIController.GetInstance().HideWindow(windowID, null);
          };
    }
    public override void InitWindowOnAwake()
    {
        base.windowID = WindowID.WindowID_AthleticsLogPanel;
        base.InitWindowOnAwake();
        base.openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        base.RefreshWindowData();

        // The row callback is set before UpdateList, so the wrap content's layout pass already
        // fills rows from this list.
        ctrl_WrapContent.onInitializeItem = new UIWrapContent.OnInitializeItem(OnUpdateItem);

        this.list = (List<PkLog>)this.WindowData;
        UpdateList();
    }

    private void UpdateList()
    {
        int length = ctrl_WrapContent.transform.childCount;
        for (int i = 0; i < length; i++)
        {
            if (i < this.list.Count)
                ctrl_WrapContent.transform.GetChild(i).gameObject.SetActive(true);
            else
                ctrl_WrapContent.transform.GetChild(i).gameObject.SetActive(false);
        }

        Sprite_None.gameObject.SetActive(list.Count == 0);

        // The index range runs from 1 - count up to 0, so 4 logs give -3..0; OnUpdateItem negates
        // the index back to 0..3.
        ctrl_WrapContent.minIndex = 1 - list.Count;
        ctrl_WrapContent.maxIndex = 0;
        if (ctrl_WrapContent.enabled)
        {
            ctrl_WrapContent.SortAlphabetically();
        }
        else
        {
            ctrl_WrapContent.enabled = true;
        }
        ctrl_ScrollView.ResetPosition();
        // The drag hint shows only when the content is taller than the view.
        ctrl_DragSpr.gameObject.SetActive(ctrl_ScrollView.shouldMoveVertically);
    }

    void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        realIndex = realIndex < 0 ? -realIndex : realIndex;

        // Rows whose index is past the end of the list are left untouched.
        if (realIndex < list.Count)
        {
            go.GetComponent<AthleticsLogComponent>().SetData(this.list[realIndex]);
            go.GetComponent<AthleticsLogComponent>().onClickDelegate = GetReward;
        }
    }

    void GetReward(PkLog log)
    {
        GlobalFunctions.SendMsg("8009", log.pkId);
    }
}
