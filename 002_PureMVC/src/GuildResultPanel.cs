/*
 * Registers the guild war result popup's window id and opens it as a popup that hides other
 * windows; the class sets no text or handlers.
 */
using UnityEngine;

/// <summary>
/// 公会战结果界面
/// </summary>
public class GuildResultPanel : BaseWindow {
    //文本
    public UILabel ctrl_Label_Info;
    //继续按钮
    public UIButton ctrl_Button_Continue;
    //返回按钮
    public UIButton ctrl_Button_Return;


    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_GuildResultPanel;
        base.InitWindowOnAwake();
        this.openinfo.showMode = UIWindowShowMode.HideOther;
        this.openinfo.windowType = UIWindowType.PopUp;
    }
}
