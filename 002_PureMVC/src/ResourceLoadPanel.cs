/*
 * Loading popup. It shows a random tip and, when WindowData holds a scene prefab name, packs that
 * prefab through HPrefabPacker. On success it waits one second via DelayDoAction, then sends
 * LOAD_RESOURCE_COMPLETE with the loaded GameObject and hides itself. On failure it throws an
 * ArgumentException naming the resource.
 */
using UnityEngine;
using System;

public class ResourceLoadPanel : BaseWindow {
	public UILabel LabelTips;

	public ResourceLoadPanel()
	{
	}

	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_ResourceLoadPanel;

		base.InitWindowOnAwake ();

		openinfo.windowType = UIWindowType.PopUp;
		openinfo.showMode = UIWindowShowMode.DoNothing;
	}

	public override void RefreshWindowData()
	{
		//随机加载界面文字tips
		var config = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetRandomTip();
		// A null or empty tip leaves the label's previous text in place.
		if(!string.IsNullOrEmpty(config))
		{
			LabelTips.text = config;
		}
		if (WindowData != null)
		{
			// WindowData is cast to string, so it must be a scene name when it is not null; with
			// null, only the tip is refreshed.
			string LoadSenceName = (string)WindowData;

			HPrefabPacker.PackPrefab(LoadSenceName, delegate(GameObject scene)
			    {
				DelayDoAction(()=>
				              {
					GlobalFunctions.SendNotification("LOAD_RESOURCE_COMPLETE",scene);
					UIController.GetInstance().HideWindow(windowID);
				}, 1f);
			}, delegate (HResource hres)
			    {
				throw new ArgumentException("NormalScene not found: " + hres.m_ResourceName);
			}, 3, true);
		}
	}
}
