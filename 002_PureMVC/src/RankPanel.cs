/*
 * Ranking screen with four tab toggles. RefreshWindowData connects OnUpdateItem to the wrap
 * content, then ChooseIndex(0) selects the first tab and sends "4001" with the tab number. The
 * public UpdateRank receives a RankPanelData, stores it as pageData, fills the player's own row
 * and starts UpdateList to lay out the entries. pageData is shared by UpdateRank, UpdateList and
 * OnUpdateItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class RankPanel : BaseWindow {
	public UIToggle toggle1;
	public UIToggle toggle2;
	public UIToggle toggle3;
	public UIToggle toggle4;
	public UIWrapContent WrapContent;
	public UIScrollView ScrollView;
	public RankItemComponent RankItem;
    public UIButton BtnRule;
    private RankPanelData pageData;

	public RankPanel()
    {

	}

	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_RankPanel;

		base.InitWindowOnAwake ();

		openinfo.windowType = UIWindowType.Normal;
        openinfo.topBarMode = UITopBarMode.Need;
		openinfo.showMode = UIWindowShowMode.HideOther;
		openinfo.backgroundType = UIWindowBackground.Main_Bg;
	}

	public override void RefreshWindowData()
	{
        base.RefreshWindowData();

		WrapContent.onInitializeItem = OnUpdateItem;
        ChooseIndex(0);
	}

	private void OnUpdateItem(GameObject go, int index, int realIndex)
	{
		// realIndex runs from 0 down to -(Count-1) because of the wrap range set in UpdateList, so
		// its absolute value is the list position: -3 maps to list[3]. Items past the list end are
		// left as they are.
		realIndex = realIndex < 0 ? -realIndex : realIndex;
		if (pageData.list.Count > realIndex)
		{
            go.GetComponent<RankItemComponent>().SetData(pageData.type, pageData.list[realIndex]);
		}
	}


    public void UpdateRank(RankPanelData pdata)
    {
        pageData = pdata;
        RankItem.SetData(pdata.type, pdata.self);

		// With an empty list, the scrolling area is hidden and only the player's own row shows.
		if(pdata.list.Count==0)
		{
			WrapContent.gameObject.SetActive(false);
		}
		else
		{
			WrapContent.gameObject.SetActive(true);
			StartCoroutine(UpdateList());
		}
    }

	
    IEnumerator UpdateList()
    {
		// After one frame, wrap children are switched on only as far as the list reaches: with 10
		// children and 4 entries, children 0 to 3 are active.
		yield return null;
        var tempCount = WrapContent.transform.childCount;
        for (int i = 0; i < tempCount; i++)
        {
            if (i < pageData.list.Count)
            {
                WrapContent.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                WrapContent.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Example: 4 entries give minIndex -3 and maxIndex 0, which matches the negative realIndex
        // values handled in OnUpdateItem.
        WrapContent.minIndex = -pageData.list.Count + 1;
        WrapContent.maxIndex = 0;
        // An already enabled wrap is re-sorted, a disabled one is enabled instead, and the scroll
        // view is reset either way.
        if (WrapContent.enabled)
        {
            WrapContent.SortAlphabetically();
        }
        else
        {
            WrapContent.enabled = true;
        }
        ScrollView.ResetPosition();
    }

	public void ChooseIndex(int v)
	{
        // v must be 0 to 3 to index this array; the tab number sent is v+1 as a short, so 0 sends
        // 1.
        UIToggle[] toggles = { toggle1, toggle2, toggle3, toggle4 };
        toggles[v].value = true;
		GlobalFunctions.SendMsg ("4001", (short)(v+1));
	}
}

public class RankPanelData
{
    public int type;
    public RankItemInfo self;
    public List<RankItemInfo> list;
}
