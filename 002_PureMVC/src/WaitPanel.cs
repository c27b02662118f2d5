/*
 * A silent popup that hides itself again on refresh if login has already succeeded.
 */
using UnityEngine;

public class WaitPanel : BaseWindow {
	
	public override void InitWindowOnAwake(){
		
		windowID = WindowID.WindowID_WaitPanel;
		base.InitWindowOnAwake ();
		openinfo.showMode = UIWindowShowMode.DoNothing;
		openinfo.windowType = UIWindowType.PopUp;
		openinfo.sound = UISound.None;
	}
	
	/// <summary>
	///刷新窗口界面数据（窗口界面数据需要刷新时调用）
	/// </summary>
	public override void RefreshWindowData()
	{
		if (GlobalVariables.IsLogin) {
			//登录成功
			UIController.GetInstance().HideWindow(WindowID.WindowID_WaitPanel);
		}
		
	}
	
}
