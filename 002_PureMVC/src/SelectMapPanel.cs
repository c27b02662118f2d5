/*
 * Stage map screen with MainPanel as its previous window. Refresh shows the star progress text,
 * moves the camera to the origin, and loads the stage whose type id is CurrentStageId / 100
 * through StageManager. Hiding or destroying the window clears StageManager after the base
 * cleanup.
 */
using UnityEngine;

public class SelectMapPanel : BaseWindow {
	public UILabel LabelStarProgress;
	
	public SelectMapPanel()
	{

	}
	
	public override void InitWindowOnAwake()
	{
		preWindowID = WindowID.WindowID_MainPanel;
		windowID = WindowID.WindowID_SelectMapPanel;

		openinfo.showMode = UIWindowShowMode.HideOther;
		openinfo.windowType = UIWindowType.Normal;
        openinfo.topBarMode = UITopBarMode.Need;

		base.InitWindowOnAwake ();
	}

	protected override void BeforeHideOrDestroy (bool beDestroy = false)
	{
		base.BeforeHideOrDestroy (beDestroy);
		StageManager.GetInstance ().Clear ();
	}
	
	public override void RefreshWindowData()
	{
		UIController.GetInstance().beforceToShowBack = true;
        LevelDataProxy levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        LabelStarProgress.text = levelDataProxy.CurrentStageProgress;
		// Integer division drops the last two digits: stage id 305 gives type 3, which is passed
		// as "3".
		int typeId = levelDataProxy.CurrentStageId / 100;
		CameraController.GetInstance().SetPosition(Vector3.zero);
		StageManager.GetInstance ().LoadStage (typeId.ToString(), true);
	}
}
