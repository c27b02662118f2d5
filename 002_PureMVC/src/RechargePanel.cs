/*
 * Recharge popup whose refresh only hooks up the close button to hide this window.
 */
using UnityEngine;

public class RechargePanel : BaseWindow {
	public UIButton ctrl_Btn_Close;
	public UIButton ctrl_Btn_Cz;
	public UISprite ctrl_Sprite_JL1;
	public UILabel  ctrl_Label_JL1;
	public UISprite ctrl_Sprite_JL2;
	public UILabel  ctrl_Label_JL2;
	public UISprite ctrl_Sprite_JL3;
	public UILabel  ctrl_Label_JL3;


	public RechargePanel()
	{
	
	}

	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_RechargePanel;
		openinfo.windowType = UIWindowType.PopUp;
		base.InitWindowOnAwake ();
	}

	public override void RefreshWindowData()
	{
		// Set replaces any earlier handler, so repeated refreshes leave exactly one close action
		// on the button.
		EventDelegate.Set (ctrl_Btn_Close.onClick, () => {
			UIController.GetInstance().HideWindow(WindowID.WindowID_RechargePanel);
		});
		base.RefreshWindowData ();
	}
	
	public override void ResetWindow()
	{
		base.ResetWindow ();
	}

}
