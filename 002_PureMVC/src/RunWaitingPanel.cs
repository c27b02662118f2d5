/*
 * Waiting popup that shows a random tip on each refresh and keeps the previous label text when the
 * tip is null or empty.
 */
using UnityEngine;

public class RunWaitingPanel : BaseWindow 
{
	public UILabel LabelTips;
	public RunWaitingPanel()
	{
	}

	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_RunWaitingPanel;
		
		base.InitWindowOnAwake ();
		
		openinfo.windowType = UIWindowType.PopUp;
	}
	
	public override void RefreshWindowData()
	{
		var config = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetRandomTip();
		if(!string.IsNullOrEmpty(config))
		{
			LabelTips.text = config;
		}
	}
}
