/*
 * A popup that lists the stages of one zone, whose id arrives as WindowData. It reuses the grid's
 * children and fills each with a stage. It then springs the scroll view so that the item reporting
 * itself current sits near the left edge. Hiding it clears the chosen zone and stage globals.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_StageListPanel : BaseWindow {

	public UILabel ctrl_LabelTitle;
	public UIGrid ctrl_Grid;
	public UISprite ctrl_Line;
	public Transform mask;
	public int currentZone { get; private set;}
	
	public override void InitWindowOnAwake(){
		windowID = WindowID.WindowID_UI_StageListPanel;
		base.InitWindowOnAwake ();
		this.openinfo.windowType = UIWindowType.PopUp;
	}
	
	void Start () {
		UIEventListener.Get (mask.gameObject).onClick = delegate(GameObject go) {
			UIController.GetInstance ().HideWindow (windowID);
		};
	}

	protected override void BeforeHideOrDestroy (bool beDestroy = false)
	{
		base.BeforeHideOrDestroy (beDestroy);
		// Cleared so that the zone panel does not reopen this list on its next refresh.
		GlobalVariables.CurChooseZoneId = 0;
		GlobalVariables.CurChooseStageId = 0;
	}

	/// <summary>
	///刷新窗口界面数据（窗口界面数据需要刷新时调用）
	/// </summary>
	public override void RefreshWindowData()
	{
		int zoneId = (int)WindowData;
		LevelDataProxy proxy = GlobalFunctions.GetProxy<LevelDataProxy>();
		ctrl_LabelTitle.text = proxy.GetLevelZone (zoneId).zoneName;
		currentZone = proxy.CurrentStageId / 100;
		List<LevelData> dataList = proxy.GetLevelDataListByZone (zoneId);
		int childCount = ctrl_Grid.transform.childCount;
		GameObject item = null;
		int count = dataList.Count;
		int curStageIndex = 0;
		for (int i=0; i<count; ++i)
		{
			if(i<childCount)
				item = ctrl_Grid.transform.GetChild(i).gameObject;
			else
				item = NGUITools.AddChild(ctrl_Grid.gameObject, item);
			item.name = dataList[i].levelId.ToString();
			if(item.GetComponent<StageListItem>().SetData(i+1,dataList[i])){
				curStageIndex = i;
			}
		}
		ctrl_Grid.repositionNow = true;
		// Keeps the target about two cells in from the edge; with 10 stages, index 1 becomes 0,
		// index 7 becomes 5 and index 4 becomes 2.
		if (curStageIndex < 3) {
			curStageIndex = 0;	
		}else if(curStageIndex >= count-4){
			curStageIndex = Mathf.Max(0, count - 5);	
		}else{
			curStageIndex -= 2;
		}
		ctrl_Line.width = (int)ctrl_Grid.cellWidth * count;
		UIScrollView sv = ctrl_Grid.GetComponentInParent<UIScrollView> ();
		Vector3 viewPos = sv.transform.localPosition;
		SpringPanel.Begin (sv.panel.cachedGameObject, new Vector3 (viewPos.x - ctrl_Grid.cellWidth*curStageIndex,viewPos.y), 10, false);

	}
}
