/// <summary>
/// Popup shown when the player lacks currency. It offers shop items 2 and 4, a close button and,
/// when the bool in WindowData is true, an OK button that opens the shop and closes this popup.
/// </summary>
public class NomoneyPanel : BaseWindow
{
    public UIButton ctrl_Btn_Close;
    public UIButton ctrl_BtnOk;
    public ShopItemComponent Item01;
    public ShopItemComponent Item02;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_NomoneyPanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        // The cast assumes WindowData holds a bool; any other value throws here.
        bool flag = (bool)this.WindowData;
        EventDelegate.Set(this.ctrl_Btn_Close.onClick, delegate ()
        {
            GlobalFunctions.ClosePanel(WindowID.WindowID_NomoneyPanel, null);
        });
        EventDelegate.Set(this.ctrl_BtnOk.onClick, delegate ()
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_ShopPanel, null);
            GlobalFunctions.ClosePanel(WindowID.WindowID_NomoneyPanel, null);
        });
        this.ctrl_BtnOk.gameObject.SetActive(flag);
        ShopProxy pro = GlobalFunctions.GetProxy<ShopProxy>();
        ShopData data = pro.GetShopData(2);
        // Items whose shop data is missing keep their previous contents.
        if (data != null)
        {
            Item01.SetData(data, false);
        }
        data = pro.GetShopData(4);
        if (data != null)
        {
            Item02.SetData(data, false);
        }

        base.RefreshWindowData();
    }



    public override void ResetWindow()
    {
        base.ResetWindow();
    }
}
