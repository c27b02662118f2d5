/// <summary>
/// Popup that shows public text 7059 as a notice. When WindowData is true, closing it goes on to
/// the gift panel and the sign-in message. When it is false, closing only hides it.
/// </summary>
public class NoticePanel : BaseWindow
{
    public UIButton Btn_Close;
    public UILabel ctrl_LabelTitle;
    public UILabel Label_View;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_NoticePanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        bool state = (bool)this.WindowData;
        EventDelegate.Set(this.Btn_Close.onClick, delegate ()
        {
            UIController.GetInstance().HideWindow(WindowID.WindowID_NoticePanel, null);
            // Only the true case continues past closing. MainPanel opens the notice with true, and
            // OptionPanel opens it with false.
            if (!state)
            {
                return;
            }

            if (GlobalVariables.PushGift == 1)
            {
                // Message 9001 is sent either from the gift panel's callback or right away when
                // OpenGiftPanel returns false, so it is sent once in both cases.
                bool Visible = GlobalFunctions.OpenGiftPanel(GiftShowType.MYC, delegate
                {
                    if (GlobalVariables.IsNeedShowSignIn)
                    {
                        GlobalFunctions.SendMsg("9001");
                    }
                });
                if (!Visible)
                {
                    if (GlobalVariables.IsNeedShowSignIn)
                    {
                        GlobalFunctions.SendMsg("9001");
                    }
                }
            }
            else
            {
                if (GlobalVariables.IsNeedShowSignIn)
                {
                    GlobalFunctions.SendMsg("9001");
                }
            }
        });

        string str = GlobalFunctions.GetPublicText(7059);
        // The loop runs as many times as the position of "{0}" in the text, calling Format with
        // "\n" each time. When "{0}" is absent, index is -1 and the text is used as is.
        int index = str.IndexOf("{0}");
        string repStr = "\n";
        for (int i = 0; i < index; i++)
        {
            str = string.Format(str, repStr);
        }
        Label_View.text = str;

        base.RefreshWindowData();
    }

    public override void ResetWindow()
    {

    }
}
