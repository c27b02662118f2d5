/// <summary>
/// Binds the shop gift window to its WindowID; it registers no notifications and wires no buttons.
/// </summary>
public class ShopGiftPanelMediator : UIMediator
{
    public ShopGiftPanelMediator() : base(WindowID.WindowID_ShopGiftPanel)
    {

    }
    protected override void AddEvents()
    {
        
    }
    protected override void RemoveEvents()
    {
        
    }
    private ShopGiftPanel panel { get { return m_Window as ShopGiftPanel; } }
}
