/*
 * Fills one gift entry. SetData stores the gift id, shows a price from the linked item's money
 * through GetProportion with 10, and loads the gift photo if a TextureComponent is attached. It
 * disables the buy button once the role holds the gift's prop. Clicking buy opens the gift panel
 * for the stored id.
 */
using UnityEngine;

public class ActivityGiftComponent : MonoBehaviour
{
    public UILabel GiftName;
    public UIButton BtnBuy;
    private int giftId;
    void Start()
    {
        EventDelegate.Add(BtnBuy.onClick, () =>
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_GiftPanel, new GiftPanelInfo() { id = giftId });
        });
    }

    public void SetData(GiftData data)
    {
        // The button colour is reset on every call before its enabled state is chosen below.
        BtnBuy.defaultColor = Color.white;
        giftId = data.id;
        ItemData itemData = GlobalFunctions.GetProxy<ItemProxy>().GetData(data.propId);
        if (itemData != null)
        {
            GiftName.text = string.Format("￥{0}", GlobalFunctions.GetProportion((int)(itemData.money), 10));
        }
        TextureComponent tc = GetComponent<TextureComponent>();
        if (tc != null)
        {
            tc.setTexture(string.Format("photo/{0}.jpg", data.icon3), TextureWrapMode.Clamp);
        }
        // Both branches rewrite the button's child label, so a reused entry always shows text
        // matching its current state.
        if (GlobalFunctions.GetProxy<RoleProxy>().IsContainGift(data.propId))
        {
            BtnBuy.isEnabled = false;
            BtnBuy.transform.GetChild(0).GetComponent<UILabel>().text = "已购买";
        }
        else
        {
            BtnBuy.isEnabled = true;
            BtnBuy.transform.GetChild(0).GetComponent<UILabel>().text = "购买";
        }
    }
}
