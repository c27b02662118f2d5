/*
 * Mediates the role selection window: "UPDATE_ROLESELECT" and "UNLOCK_ROLE" notifications refresh
 * the open panel, and the BtnFashion button opens the fashion shop.
 */
using PureMVC.Interfaces;
public class SelectRoleMediator : UIMediator
{
    public SelectRoleMediator() : base(WindowID.WindowID_SelectRolePanel)
    {
        RegNotifacationAndHandler("UPDATE_ROLESELECT", UpdateRoleSelect);
        RegNotifacationAndHandler("UNLOCK_ROLE", UnlockRole);
    }
    protected override void AddEvents()
    {
        // The button is found by the child name "BtnFashion" directly under the panel's transform.
        EventDelegate.Add(Panel.transform.FindChild("BtnFashion").GetComponent<UIButton>().onClick, BtnHandler);
    }
    protected override void RemoveEvents()
    {
    }
    private void BtnHandler()
    {
        GlobalFunctions.OpenPanel(WindowID.WindowID_FashionShopPanel, null);
    }
    private void UnlockRole(INotification notification)
    {
        if (Panel != null)
        {
            Panel.UpdateRoleInfo();
        }
    }
    private void UpdateRoleSelect(INotification notification)
    {
        if (Panel != null)
        {
            // Unboxing needs a boxed short; a body boxed as int throws InvalidCastException.
            Panel.UpdateSelectState((short)notification.Body);
        }
    }
    private SelectRolePanel Panel { get { return m_Window as SelectRolePanel; } }
}
