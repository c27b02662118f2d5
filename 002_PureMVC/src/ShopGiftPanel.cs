/*
 * A popup for a diamond gift pack. RefreshWindowData stores a bool from WindowData and routes both
 * buttons to one handler, which branches on the clicked button's name. Closing reopens the diamond
 * shop when that bool is true. Buying closes the popup, sends a payment notification with shop
 * entry 5's payid, and logs an event.
 */
using UnityEngine;

public class ShopGiftPanel : BaseWindow
{
    public UIButton Btn_Close;
    public UIButton BtnBuy;

    [HideInInspector]
    private bool isGo;

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();

        openinfo.windowType = UIWindowType.PopUp;
        windowID = WindowID.WindowID_ShopGiftPanel;
    }

    public override void RefreshWindowData()
    {
        base.RefreshWindowData();
        // WindowData must be a boxed bool; any other value makes this cast throw.
        isGo = (bool)WindowData;
        EventDelegate.Set(Btn_Close.onClick, Btnhandler);
        EventDelegate.Set(BtnBuy.onClick, Btnhandler);
        DCEvent.onEvent("打开钻石礼包", "钻石不足时提示");
    }

    void Btnhandler()
    {
        // The branch keys on the GameObject names of the buttons, so a renamed button matches no
        // case and its click does nothing.
        string name = UIButton.current.name;
        switch (name)
        {
            case "Btn_Close":
                GlobalFunctions.ClosePanel(windowID);
                if (isGo)
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_ShopPanel, ShopType.Diamond);
                }
                break;
            case "BtnBuy":
                int id = 5;
                GlobalFunctions.ClosePanel(windowID);
                ShopData sd = GlobalFunctions.GetProxy<ShopProxy>().GetShopData(id);

                GlobalFunctions.SendNotification("ANYSDK_PAY", sd.payid);

                ItemData t = GlobalFunctions.GetProxy<ItemProxy>().GetData(sd.itemId);
                DCEvent.onEvent(string.Format("点击购买{0}", t.name),"钻石不足时提示");
                break;

        }
    }
}
