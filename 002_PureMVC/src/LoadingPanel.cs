/*
 * Loading screen that hides its text labels and sends CHECK_RES on refresh, then shows the
 * progress pushed in through SetText and SetProgress.
 */
using UnityEngine;

public class LoadingPanel : BaseWindow
{
    public UILabel Label_Text;
    public UIProgressBar Bar_Progress;
    public UILabel Label_Value;
    public UILabel Label_update;
    public UILabel Label_resource;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_LoadingPanel;
        base.InitWindowOnAwake();
        this.openinfo.showMode = UIWindowShowMode.DoNothing;
        this.openinfo.windowType = UIWindowType.Normal;
        this.openinfo.backgroundType = UIWindowBackground.Login_Bg;
        this.openinfo.sound = UISound.None;
    }

    public override void RefreshWindowData()
    {
        Label_Text.gameObject.SetActive(false);
        Label_resource.gameObject.SetActive(false);
        Label_update.gameObject.SetActive(false);
        GlobalFunctions.SendNotification("CHECK_RES");
        base.RefreshWindowData();
    }
	public void SetText(long num,long num2){
		// Shows a count pair; SetText(3, 10) gives "(3/10)".
		Label_resource.text = "("+num+"/"+num2+")";
		
	}
    public void SetProgress(float value)
    {
        Bar_Progress.value = value;
        // value is a 0 to 1 fraction rounded to two places, so 0.5 shows "50%".
        Label_Value.text = System.Math.Round(value, 2) * 100 + "%";
    }
}
