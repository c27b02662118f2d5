/*
 * Displays one shop entry. SetData draws price, note, icon and button style from ShopData, and the
 * buy button goes through BuyHandler to a confirmation popup whose confirm runs BuyItem. Non-RMB
 * entries are checked against the player's money first and bought with message 3009. RMB entries
 * are passed to the ANYSDK_PAY notification with the pay id.
 */
using UnityEngine;

public class ShopItemComponent : MonoBehaviour {

	public UISprite ItemIcon;

    public UISprite type;

	public UILabel LabelPrice;
    public UILabel LabelPrice1;

	public UILabel LabelNum;

	public Transform SprType;

	public UILabel LabelType;

	public UIButton BtnBuy;

	[HideInInspector]
    public ShopData data;

	[HideInInspector]
	public int sortIndex;

	void Start()
	{
		EventDelegate.Add(BtnBuy.onClick,new EventDelegate.Callback(BuyHandler));
	}

	void BuyHandler()
	{
        ItemProxy itemproxy = GlobalFunctions.GetProxy<ItemProxy>();
        ItemData itemData = itemproxy.GetData(data.itemId);

        string tip = string.Format("是否购买 {0} ", itemData.name);
        float num = 0;
        if (data.currency != (int)ResEnum.RMB)
        {
            // Sale entries charge dicountPrice. The check casts the price to int, and a shortfall
            // shows the tip and stops before the popup opens.
            num = data.saleType == (int)SaleType.SaleOff ? data.dicountPrice : data.price;
            if (GlobalFunctions.CheckEnoughMoney(data.currency, (int)num) == false)
            {
                GlobalFunctions.PopResUnenoughTip(data.currency, (int)num, null, true);
                return;
            }
        }else
        {
            // The RMB price is divided by 10 for the popup, e.g. 60 shows as 6.
            num = data.price / 10f;
        }
        GlobalFunctions.OpenPanel(WindowID.WindowID_ExpensePopPanel, ExpensePanelData.Create(data.currency, num, tip, BuyItem, null, "购买"), false);
    }

    void BuyItem()
    {
        if (data.currency != (int)ResEnum.RMB)
        {
            GlobalFunctions.SendMsg("3009", data.id);
            // The purchase log uses the same sale-or-base price as BuyHandler.
            DCItem.buy(data.itemId.ToString(), "用钻石购买的道具", 1, data.saleType == (int)SaleType.SaleOff ? data.dicountPrice : data.price, "钻石", "商城");
        }else
        {
            GlobalFunctions.SendNotification("ANYSDK_PAY",data.payid);
        }
    }

    /// <summary>
    /// When isShop is false, the discount label is neither hidden nor filled.
    /// </summary>
    public void SetData(ShopData _data,bool isShop = true)
	{
        if (isShop)
            LabelPrice1.gameObject.SetActive(false);
        data = _data;
        type.spriteName = EnumHandler.GetDescription(typeof(ResEnum), data.currency.ToString());
        if(data.currency == (int)ResEnum.RMB)
        {
            LabelPrice.text = GlobalFunctions.GetProportion(data.price, 10).ToString();
        }else
        {
            LabelPrice.text = data.price.ToString();
        }

        if (data.saleType == (int)SaleType.SaleOff)
        {
                // The strike markup wraps whatever price text was set, RMB or not.
                LabelPrice.text = string.Format("[s]{0}[/s]", LabelPrice.text);
            
            if (isShop)
            {
                LabelPrice1.text = data.dicountPrice.ToString();
                LabelPrice1.gameObject.SetActive(true);
            }
        }
        // The background sprite is reset before a gift item swaps it, so a reused entry does not
        // keep the gift look.
        UISprite sprite = transform.GetComponent<UISprite>();
        sprite.spriteName = "shop_bg_icon";
		LabelNum.text = data.note;
        ItemProxy itemproxy = GlobalFunctions.GetProxy<ItemProxy>();
        ItemData itemData = itemproxy.GetData(data.itemId);
        if (itemData != null)
        {
            ItemIcon.spriteName = itemData.iconSmall;
            ItemIcon.MakePixelPerfect();
            if (itemData.itemeff == (int)ITEM_EFFECT_TYPE.GIFT)
            {
                sprite.spriteName = "shop_bg_gift";
            }
        }
        string spr = "btn_gain";
        // ytype 1 selects the yellow button sprite; any other value keeps btn_gain.
        if(data.ytype == 1)
        {
            spr = "btn_yellow";
        }
        BtnBuy.GetComponent<UISprite>().spriteName = spr;
	}

    public void SetBuyNum(int num)
    {
        // This overwrites the note with the remaining count. A count of 0 disables the button; any
        // other value, negatives included, enables it.
        LabelNum.text = Localization.Get("剩余") + ":" + num;
        BtnBuy.isEnabled = num == 0 ? false : true;
    }
}
