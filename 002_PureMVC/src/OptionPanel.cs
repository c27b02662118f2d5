/*
 * Settings popup that toggles sound and music and opens the notice, a GM panel, or a guide-level
 * notification. Click and change handlers are added once in Start, while RefreshWindowData copies
 * the stored sound flags into the toggles each time the window opens.
 */
using UnityEngine;

public class OptionPanel : BaseWindow
{
    public UIButton ctrl_BtnClose;
    public UIToggle ctrl_SoundToggle;
    public UIToggle ctrl_MusicToggle;
    public UIButton ctrl_Btn1;
    public UIButton ctrl_Btn2;
    public UIButton ctrl_Btn3;
    public UIButton ctrl_Btn4;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_OptionPanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.PopUp;
        openinfo.showMode = UIWindowShowMode.HideOther;
    }

    private void Start()
    {
        EventDelegate.Add(ctrl_SoundToggle.onChange, delegate ()
        {
            // The first argument tells SoundManager which channel is meant: true for the sound
            // toggle, false for the music toggle.
            SoundManager.GetInstance().StartOrPauseSound(true, ctrl_SoundToggle.value);
        });
        EventDelegate.Add(ctrl_MusicToggle.onChange, delegate ()
        {
            SoundManager.GetInstance().StartOrPauseSound(false, ctrl_MusicToggle.value);
        });

        EventDelegate.Add(ctrl_Btn1.onClick, delegate ()
        {
            GlobalFunctions.SendNotification("START_GUILDELEVEL");
        });
        EventDelegate.Add(ctrl_BtnClose.onClick, delegate ()
        {
            UIController.GetInstance().HideWindow(WindowID.WindowID_OptionPanel, null);
        });
        EventDelegate.Add(ctrl_Btn2.onClick, delegate ()
        {
            // Opens the notice with false, so closing it only hides it.
            GlobalFunctions.OpenPanel(WindowID.WindowID_NoticePanel, false);
        });
        EventDelegate.Add(ctrl_Btn3.onClick, delegate ()
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_GMPanel, null);
        });
    }

    public override void RefreshWindowData()
    {
        // The music toggle is loaded from RUNGAME_SEFF.
        this.ctrl_SoundToggle.value = GlobalVariables.RUNGAME_SOUND;
        this.ctrl_MusicToggle.value = GlobalVariables.RUNGAME_SEFF;
    }
}
