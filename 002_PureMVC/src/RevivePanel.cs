/*
 * Revive popup whose WindowData must be a boxed int. Refresh logs a DCEvent, plays the pause sound
 * and hides Button_Return while a countdown tween runs on ctrl_LabelCountDown. The button
 * reappears when the tween finishes. In guide mode Label_switch shows instead of LabelConsume;
 * otherwise RoleData.mffhCount decides which of the two appears.
 */
using UnityEngine;

public class RevivePanel : BaseWindow 
{
	public UIButton Button_Revive;
	public UIButton Button_Return;
	public UILabel LabelConsume;
    public UILabel Label_switch;
    public UILabel ctrl_LabelCountDown;
    private int m_Num;
	public TextureComponent Texture_Revive;

	public RevivePanel()
	{

	}
	
	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_RevivePanel;

		base.InitWindowOnAwake ();

        openinfo.showMode = UIWindowShowMode.DoNothing;
        openinfo.windowType = UIWindowType.PopUp;
        openinfo.sound = UISound.None;
	}

	public override void RefreshWindowData()
    {
		DCEvent.onEvent("打开复活面板");
        // The unboxing cast throws for null or a non-int WindowData before any label is set.
        int num = (int)WindowData;

        Label_switch.gameObject.SetActive(GlobalVariables.InGuide);
        LabelConsume.gameObject.SetActive(!GlobalVariables.InGuide);
        SoundManager.GetInstance().PlaySound(SoundType.PAUSE);
        Texture_Revive.setTexture("photo/tuzkiphoto_01.png", TextureWrapMode.Clamp);
        //文字 倒计时
        Button_Return.gameObject.SetActive(false);
        ctrl_LabelCountDown.gameObject.SetActive(true);
        if (!GlobalVariables.InGuide)
        {
            RoleData roleData = GlobalFunctions.GetRoleData();
            // Example: mffhCount 2 shows Label_switch and hides LabelConsume; 0 does the reverse.
            bool isHas = roleData.mffhCount > 0;
            LabelConsume.gameObject.SetActive(!isHas);
            Label_switch.gameObject.SetActive(isHas);
        }
        // The finish callback swaps the countdown label back out for Button_Return, so the button
        // stays hidden for the whole tween.
        TweenNumber ctrl = TweenNumber.Begin(ctrl_LabelCountDown, 4f, 1f, false, 3f);
        ctrl.SetOnFinished(() =>
        {
            Button_Return.gameObject.SetActive(true);
            ctrl_LabelCountDown.gameObject.SetActive(false);
        });
	}
}
