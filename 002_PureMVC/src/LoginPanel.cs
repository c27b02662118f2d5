/*
 * Login screen. RefreshWindowData prefills the account field from GlobalVariables and starts the
 * login music. GetName returns the account string and saves it to PlayerPrefs.
 */
using UnityEngine;

public class LoginPanel : BaseWindow
{
	public UIButton Button_Login;
	public UIButton Button_MoreGame;
	public UIInput Widget_Inupt_Acc;
	
	public override void InitWindowOnAwake ()
	{
		this.windowID = WindowID.WindowID_LoginPanel;
		base.InitWindowOnAwake ();
		this.openinfo.showMode = UIWindowShowMode.HideOther;
		this.openinfo.windowType = UIWindowType.Normal;
		this.openinfo.backgroundType = UIWindowBackground.Login_Bg;
		this.openinfo.sound = UISound.None;
		this.openinfo.isStartWindow = true;
	}
	
	public override void RefreshWindowData ()
	{
		Widget_Inupt_Acc.value = GlobalVariables.LoginName;
		Widget_Inupt_Acc.gameObject.SetActive (GlobalVariables.showAccName);
		
		SoundManager.GetInstance ().PlaySound (SoundType.LOGIN_LOOP, false);
		Button_MoreGame.gameObject.SetActive(true);
		base.RefreshWindowData ();
	}

	/// <summary>
	/// When the account field is hidden, its value is replaced by the DCAgent UID, or by the
	/// device's unique identifier if the UID is empty. The untrimmed value is saved under
	/// game_acc_str and the trimmed one is returned.
	/// </summary>
	public string GetName(){
		string uid = DCAgent.getUID ();
		if (!GlobalVariables.showAccName) {
			if (string.IsNullOrEmpty (uid)) {
				Widget_Inupt_Acc.value = SystemInfo.deviceUniqueIdentifier;
			} else {
				Widget_Inupt_Acc.value = uid;
			}
		}
		
		PlayerPrefs.SetString("game_acc_str", Widget_Inupt_Acc.value);
		return Widget_Inupt_Acc.value.Trim ();
	}
    protected override void BeforeHideOrDestroy(bool beDestroy = false)
    {
        base.BeforeHideOrDestroy(beDestroy);
    }
}
