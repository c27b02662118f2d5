/*
 * Pop-up window for renaming the account. It shows the current role name and, on confirm, trims
 * the name to six characters. If RoleProxy finds a blocked keyword it shows tip 7035; otherwise it
 * sends the trimmed name as message "1043". The window closes either way.
 */
using UnityEngine;

public class AccountNamePanel : BaseWindow
{
    public UIButton BtnEnter;
    public Transform Widget_Inupt;
    public UILabel Label_ValueName;


    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_AccountNamePanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        Label_ValueName.text = GlobalFunctions.GetRoleData().name;

        // EventDelegate.Set replaces earlier handlers, so refreshing again does not stack clicks.
        EventDelegate.Set(BtnEnter.onClick, delegate
        {
            string textStr = Label_ValueName.text;
            // Only the first six characters are kept, e.g. "abcdefgh" becomes "abcdef"; the
            // keyword check runs on this trimmed text.
            if (textStr.Length > 6)
            {
                textStr = textStr.Substring(0, 6);
            }
            if (GlobalFunctions.GetProxy<RoleProxy>().IsContainKeyWord(textStr))
            {
                GlobalFunctions.SendTipMsg(7035);
                GlobalFunctions.ClosePanel(windowID);
                return;
            }
            GlobalFunctions.ClosePanel(windowID);
            GlobalFunctions.SendMsg("1043", textStr);
        });

        base.RefreshWindowData();       
    }


}
