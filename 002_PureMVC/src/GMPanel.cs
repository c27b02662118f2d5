/*
 * Command popup. BtnHandler closes the window and, when the input is non-empty, sends message
 * "2700" with a code picked by the active toggle of group 1, then a comma, then the typed text.
 */
using UnityEngine;

public class GMPanel : BaseWindow
{
    public UIButton BtnEnter;
    public UILabel LabelInput;

    public UIToggle checkMoney;
    public UIToggle checkTili;
    public UIToggle checkRmb;
    public UIToggle checkCard;
    public UIButton ctrl_BtnClose;

    public Transform content;

    public UILabel Label_ver;
    public UILabel Label_message;

    public GMPanel()
    {
    }

    /// <summary>
    /// Activating and then deactivating content leaves it hidden while still giving its components
    /// their first activation.
    /// </summary>
    void Start()
    {
        content.gameObject.SetActive(true);
        content.gameObject.SetActive(false);

    }
    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_GMPanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.PopUp;
        openinfo.showMode = UIWindowShowMode.DoNothing;
    }

    public override void RefreshWindowData()
    {
        EventDelegate.Add(BtnEnter.onClick, BtnHandler);
        EventDelegate.Add(ctrl_BtnClose.onClick, () =>
        {
            UIController.GetInstance().HideWindow(WindowID.WindowID_GMPanel, null);
        });
        // Both labels come from public text ids: 7058 directly, and 7057 formatted with version
        // entry 1's versionStr.
        string info = GlobalFunctions.GetPublicText(7058);
        Label_message.text = info;

        Label_ver.text = string.Format(GlobalFunctions.GetPublicText(7057), GlobalFunctions.GetProxy<VersionProxy>().GetData(1).versionStr);
    }

    private void BtnHandler()
    {
        UIController.GetInstance().HideWindow(WindowID.WindowID_GMPanel,null);
        if (!string.IsNullOrEmpty(LabelInput.text))
        {
            string str = string.Empty;
            // Example: with checkMoney active and input "100", the string sent is "1,100". A
            // toggle name not listed here sends the text with no prefix.
            switch (UIToggle.GetActiveToggle(1).name)
            {
                case "checkMoney":
                    str = "1,";
                    break;
                case "checkTili":
                    str = "4,";
                    break;
                case "checkRmb":
                    str = "2,";
                    break;
                case "checkCard":
                    str = "5,";
                    break;
            }
            str += LabelInput.text;
            GlobalFunctions.SendMsg("2700" , str);
        }
    }
}
