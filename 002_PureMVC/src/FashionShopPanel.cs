/*
 * Fashion shop with four slot tabs (head, clothes, hand, foot), each showing up to six offers.
 * RefreshWindowData must run first: it snapshots the role's worn ids in defaultFashionSlots, loads
 * the owned items, creates an empty cart and opens tab 0. ClickFunction selects an offer and tries
 * it on the model through RoleProxy slot ids. SetChooseItem keeps shoppingCart holding the unowned
 * selections, CaculateShoppingCard prices the cart and CheckSuit shows any suit bonus. Buying
 * sends "3011" after a confirmation popup, and RefreshAfterBuy then marks the bought items as
 * owned, worn and out of the cart.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnitySocket;

public class FashionShopPanel : BaseWindow
{
    public UIAnimationObject ctrl_roleModel;
    public UILabel ctrl_LabelRole;
    public UILabel ctrl_LabelFashionInfo;
    public UILabel ctrl_LabelSuitInfo;

    public UIToggle ctrl_toggle1;
    public UIToggle ctrl_toggle2;
    public UIToggle ctrl_toggle3;
    public UIToggle ctrl_toggle4;

    public UISprite ctrl_BuyTotal;
    public UILabel ctrl_LabelTotalDiamond;
    public UILabel ctrl_LabelTotalCoin;

    public UIGrid ctrl_Grid;

    /// <summary>
    /// Owned fashion items, used to set each offer's owned flag; the list is reloaded after a
    /// purchase.
    /// </summary>
    List<RoleItemData> ownList;

    /// <summary>
    /// 当前所上的时装
    /// </summary>
    Dictionary<ITEM_EFFECT_TYPE, int> defaultFashionSlots;

    /// <summary>
    /// 购物车
    /// </summary>
    List<FashionShopData> shoppingCart;
    /// <summary>
    /// 当前被选中的可购买时装
    /// </summary>
    FashionShopItem curChooseItem;
    /// <summary>
    /// 当前被穿着的时装
    /// </summary>
    FashionShopItem curDressItem;
    /// <summary>
    /// 当前选项卡
    /// </summary>
    int CurType; 

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_FashionShopPanel;
        base.InitWindowOnAwake();
        openinfo.backgroundType = UIWindowBackground.Main_Bg;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.windowType = UIWindowType.Normal;
        openinfo.topBarMode = UITopBarMode.NeedButNoHeart;
    }

    public override void RefreshWindowData()
    {
        // 钻石
        ctrl_LabelTotalCoin.text = "0";
        // 金币
        ctrl_LabelTotalDiamond.text = "0";

        RoleData role = GlobalFunctions.GetRoleData();
        // Snapshot of the ids worn when the panel opened; ClickFunction falls back to these when a
        // try-on is undone.
        defaultFashionSlots = new Dictionary<ITEM_EFFECT_TYPE, int>();
        defaultFashionSlots.Add(ITEM_EFFECT_TYPE.HEAD_PENDANT , role.head);
        defaultFashionSlots.Add(ITEM_EFFECT_TYPE.CLOTHES_PENDANT , role.clothes);
        defaultFashionSlots.Add(ITEM_EFFECT_TYPE.HAND_PENDANT , role.hand);
        defaultFashionSlots.Add(ITEM_EFFECT_TYPE.FOOT_PENDANT , role.foot);

        ownList = GlobalFunctions.GetProxy<ItemProxy>().GetFashionItem();
        shoppingCart = new List<FashionShopData>();

        LeaderData leader = GlobalFunctions.GetProxy<RoleProxy>().GetData(role.roleId);
        ctrl_LabelRole.text = leader.name;

        ctrl_roleModel.LoadHeroModel(role);
        CheckSuit();

        ChooseIndex(0);
    }

    /// <summary>
    /// Drops the lists and item references built by RefreshWindowData; the next open rebuilds them.
    /// </summary>
    protected override void BeforeHideOrDestroy(bool beDestroy = false)
    {
        base.BeforeHideOrDestroy(beDestroy);
        ownList = null;
        defaultFashionSlots = null;
        shoppingCart = null;
        curDressItem = null;
        curDressItem = null;

        //如果换装了，更新badge
        GlobalFunctions.GetProxy<FashionProxy>().UpdateRoleFashion();
    }

    /// <summary>
    /// Fills the grid for tab index 0 to 3. Any other index leaves CurType at 0, and toggles[index]
    /// only has four entries.
    /// </summary>
    public void ChooseIndex(int index)
    {
        // Selection and worn markers apply to one tab, so they are cleared and rebuilt from the
        // new tab's offers.
        curChooseItem = null;
        curDressItem = null;
        CurType = 0;
        switch (index)
        {
            case 0:
                this.CurType = (int)ITEM_EFFECT_TYPE.HEAD_PENDANT;
                break;
            case 1:
                CurType = (int)ITEM_EFFECT_TYPE.CLOTHES_PENDANT;
                break;
            case 2:
                CurType = (int)ITEM_EFFECT_TYPE.HAND_PENDANT;
                break;
            case 3:
                CurType = (int)ITEM_EFFECT_TYPE.FOOT_PENDANT;
                break;
        }

        List<FashionShopData> shopList = GlobalFunctions.GetProxy<ShopProxy>().GetFashionShopByType(CurType);

        // The grid is taken to have six children. Offers past the sixth are not shown, and
        // children with no offer are hidden.
        for (int i = 0; i < 6; i++)
        {
            Transform menu = ctrl_Grid.transform.GetChild(i);
            if (i < shopList.Count)
            {
                // The lambda reads shopList[i] while Find runs inside this iteration, so it sees
                // the current i.
                bool haveOwn = ownList.Find((RoleItemData data) => { return data.configId == shopList[i].id; }) != null;
                bool haveDress = CheckHasBeDress(shopList[i].type, shopList[i].id);

                menu.GetComponent<FashionShopItem>().SetData(shopList[i], haveOwn , haveDress);

                if (haveDress)
                {
                    curDressItem = menu.GetComponent<FashionShopItem>();
                    curDressItem.DoDress(true);
                }

                // A cart entry from this tab becomes the selection again, so unbought picks
                // survive a tab switch.
                if (shoppingCart.Contains(shopList[i]))
                {
                    curChooseItem = menu.GetComponent<FashionShopItem>();
                }
                
                // The handlers are reassigned on every fill because the same six children are
                // reused across tabs.
                menu.GetComponent<FashionShopItem>().buyDelegate = BuyFashionSingle;
                menu.GetComponent<FashionShopItem>().clickDelegate = ClickFunction;
                menu.gameObject.SetActive(true);
            }
            else
            {
                menu.gameObject.SetActive(false);
            }

        }

        // The cart pick takes the highlight over the worn item. With neither, nothing is selected
        // and the info text is cleared.
        if (curChooseItem != null)
        {
            curChooseItem.DoSelected(true);
        }
        else if (curDressItem != null)
        {
            curDressItem.DoSelected(true);
            curChooseItem = curDressItem;
        }

        UIToggle[] toggles = { ctrl_toggle1, ctrl_toggle2, ctrl_toggle3, ctrl_toggle4 };
        toggles[index].value = true;
        CheckChooseSlotInfo();
    }

    /// <summary>
    /// 查询现在上的时装的id和这个时装的id相同
    /// </summary>
    private bool CheckHasBeDress(int type,int id)
    {
        // Enum.Parse on the number as a string gives the enum member with that value; a type equal
        // to HEAD_PENDANT's number gives HEAD_PENDANT.
        ITEM_EFFECT_TYPE t = (ITEM_EFFECT_TYPE)Enum.Parse(typeof(ITEM_EFFECT_TYPE), type.ToString());
        int slotId = GlobalFunctions.GetProxy<RoleProxy>().GetFashionSlotId(t);
        return id == slotId;
    }


    /// <summary>
    /// Clicking the selected item again undoes the pick; clicking any other item selects it and
    /// tries it on.
    /// </summary>
    private void ClickFunction(FashionShopItem item)
    {
        RoleProxy proxy = GlobalFunctions.GetProxy<RoleProxy>();
        if (curChooseItem == item)
        {     
            ITEM_EFFECT_TYPE type = (ITEM_EFFECT_TYPE)Enum.Parse(typeof(ITEM_EFFECT_TYPE), curChooseItem.data.type.ToString());
            // Example: the role wore head 101 at opening. Clicking the selected 101 empties the
            // head slot (0). Un-picking an unowned 205 goes back to the worn item's id, or to 101
            // if nothing is marked worn.
            if (defaultFashionSlots[type] == item.data.id)
            {
                proxy.SetFashionSlotId(type, 0);
            }
            else
            {
                proxy.SetFashionSlotId(type, (!item.beOwn && curDressItem != null) ? curDressItem.data.id : defaultFashionSlots[type]);
            }
            
            // SetChooseItem removes an unowned pick from the cart, which is why the total is
            // recounted just below.
            SetChooseItem(null);

            if (!item.beOwn)
            {
                CaculateShoppingCard();
            }
            else
            {
                // Through ChooseIndex, ClickFunction and RefreshAfterBuy, a selected owned item is
                // the worn one, so it is marked as taken off.
                curDressItem.DoDress(false);
                curDressItem = null;
            }

            // Without an id, the model shows whatever RoleProxy now holds for the slot.
            ctrl_roleModel.UpdateModelShow(type, proxy.GetFashionSlotStr(type));
            CheckChooseSlotInfo();
            CheckSuit();

        }
        else
        {
            SetChooseItem(item);
            ITEM_EFFECT_TYPE type = (ITEM_EFFECT_TYPE)Enum.Parse(typeof(ITEM_EFFECT_TYPE), item.data.type.ToString());

            // Owned items are worn at once. Unowned ones are only shown on the model, and
            // SetChooseItem has already put them in the cart.
            if (item.beOwn)
            {
                if (curDressItem != null)
                {
                    curDressItem.DoDress(false);
                }
                curDressItem = item;
                curDressItem.DoDress(true);
                proxy.SetFashionSlotId(type, item.data.id);
            }
            
            CaculateShoppingCard();

            // Passing the item id shows the clicked offer on the model even when it is unowned and
            // the slot id was left unchanged.
            ctrl_roleModel.UpdateModelShow(type, proxy.GetFashionSlotStr(type, item.data.id));
            CheckChooseSlotInfo();
            CheckSuit();
        }
    }

    /// <summary>
    /// 设置现在选择的项目
    /// </summary>
    private void SetChooseItem(FashionShopItem item)
    {
        // The early return stops a reselection from removing and re-adding the same cart entry.
        if (curChooseItem == item) return;

        if (curChooseItem != null)
        {
            curChooseItem.DoSelected(false);
            // Only unowned picks live in the cart: deselecting removes them and selecting adds
            // them.
            if (!curChooseItem.beOwn)
            {
                shoppingCart.Remove(curChooseItem.data);
            }
        }

        curChooseItem = item;

        if (curChooseItem != null)
        {
            if (!curChooseItem.beOwn)
            {
                shoppingCart.Add(curChooseItem.data);
            }
            curChooseItem.DoSelected(true);
        }
    }

    private void CheckChooseSlotInfo()
    {
        if (curChooseItem != null)
        {
            // The offer id is used directly as the ItemProxy item id for the name and description.
            ItemData item = GlobalFunctions.GetProxy<ItemProxy>().GetData(curChooseItem.data.id);
            ctrl_LabelFashionInfo.text = string.Format("{0}\n{1}" , item.name , item.strInfo);
        }
        else
        {
            ctrl_LabelFashionInfo.text = string.Empty;
        }
    }

    /// <summary>
    /// 查询套装
    /// </summary>
    private void CheckSuit()
    {
        ShopProxy shopProxy = GlobalFunctions.GetProxy<ShopProxy>();
        FashionShopData shopData = null;

        RoleData role = GlobalFunctions.GetRoleData();

        // Starts from the role's stored ids and overrides each one with a cart entry of the same
        // type, so the suit check covers what is worn plus what is about to be bought.
        int head = role.head;
        int clothes = role.clothes;
        int hand = role.hand;
        int foot = role.foot;

        int i = 0;
        for (i = 0; i < shoppingCart.Count; i++)
        {
            if (shoppingCart[i].type == (int)ITEM_EFFECT_TYPE.HEAD_PENDANT)
            {
                head = shoppingCart[i].id;
            }
            else if (shoppingCart[i].type == (int)ITEM_EFFECT_TYPE.CLOTHES_PENDANT)
            {
                clothes = shoppingCart[i].id;
            }
            else if (shoppingCart[i].type == (int)ITEM_EFFECT_TYPE.HAND_PENDANT)
            {
                hand = shoppingCart[i].id;
            }
            else if (shoppingCart[i].type == (int)ITEM_EFFECT_TYPE.FOOT_PENDANT)
            {
                foot = shoppingCart[i].id;
            }
        }
        int targetSuit = 0;
        // No head item means no suit. Otherwise the head's suitId must equal the suitId of
        // clothes, hand and foot, and any id without shop data breaks the match; suits 3, 3, 3, 5
        // give 0.
        if (head == 0)
        {
            targetSuit = 0;
        }
        else
        {
            targetSuit = shopProxy.GetFashionShopData(head).suitId;
            int[] other = new int[] { clothes, hand, foot };
            for (i = 0; i < 3; i++)
            { 
                shopData = shopProxy.GetFashionShopData(other[i]);
                if (shopData == null)
                {
                    targetSuit = 0;
                    break;
                }
                if (shopData.suitId != targetSuit)
                {
                    targetSuit = 0;
                    break;
                }
            }
        }

        // The suit text appears only when the suit's skill data is found.
        if (targetSuit != 0)
        {
            FashionSuitData suitData = shopProxy.GetFashionSuitData(targetSuit);
            SkillData skillData = GlobalFunctions.GetProxy<SkillProxy>().GetSkillData(suitData.skill);
            if (skillData != null)
            {
                ctrl_LabelSuitInfo.text = string.Format("{0}\n{1}" , Localization.Get("套装效果:") , skillData.info);
            }
            else
            {
                ctrl_LabelSuitInfo.text = string.Empty;
            }
        }
        else
        {
            ctrl_LabelSuitInfo.text = string.Empty;
        }

    }

    /// <summary>
    /// Totals the cart by currency, using the discount price when saleType is 1. A currency-1 item
    /// priced 500 and discounted to 400, plus a currency-2 item at 30, show 400 and 30. Any other
    /// currency value adds nothing.
    /// </summary>
    private void CaculateShoppingCard()
    {
        int coin = 0;
        int dt = 0;
        FashionShopData shopData;
        for (int i = 0; i < shoppingCart.Count; i++)
        {
            shopData = shoppingCart[i];
            if (shopData.currency == 1)
            {
                coin += shopData.saleType == 1 ? shopData.discountPrice : shopData.price;
            }
            else if (shopData.currency == 2)
	        {
		        dt += shopData.saleType == 1 ? shopData.discountPrice : shopData.price;
	        } 
        }

        ctrl_LabelTotalCoin.text = coin.ToString();
        ctrl_LabelTotalDiamond.text = dt.ToString();
    }

    /// <summary>
    /// Buys a single offer: it checks funds for the offer's currency and price, then asks for
    /// confirmation through ExpensePopPanel before sending.
    /// </summary>
    void BuyFashionSingle(FashionShopItem item)
    {
        int value = item.data.saleType == 1 ? item.data.discountPrice : item.data.price;

        // When funds are short, the resource tip opens and the method stops before any
        // confirmation.
        if (!GlobalFunctions.CheckEnoughMoney(item.data.currency, value))
        {
            GlobalFunctions.PopResUnenoughTip(item.data.currency, 0, null, true);
            return;
        }

        ItemData iData = GlobalFunctions.GetProxy<ItemProxy>().GetData(item.data.id);

        string str = string.Format("是否购买 {0} ", iData.name);
        System.Action okAction = () => 
        {
            // Message layout: a short entry count of 1, then the item id and the int 1. This is
            // the same per-entry shape BuyTotal sends.
            ByteArray byteArr = new ByteArray();
            EnCodeMsg.EncodeShort(byteArr, (short)1);
            EnCodeMsg.EncodeInt(byteArr , item.data.id);
            EnCodeMsg.EncodeInt(byteArr, 1);
            GlobalFunctions.SendByteArrayMsg("3011", byteArr);
        };

        GlobalFunctions.OpenPanel(WindowID.WindowID_ExpensePopPanel, ExpensePanelData.Create(item.data.currency, value, str, okAction, null, "购买"), false);
    }

    /// <summary>
    /// Buys the whole cart after a text confirmation. It reads the totals back from the labels, so
    /// it relies on CaculateShoppingCard having written the current totals there.
    /// </summary>
    public void BuyTotal()
    {
        if (shoppingCart.Count <= 0) return;

        int dt = Convert.ToInt32(ctrl_LabelTotalDiamond.text);
        // Each currency is checked only when its total is positive: currency 2 (diamond label)
        // first, then currency 1 (coin label).
        if (dt > 0 && !GlobalFunctions.CheckEnoughMoney(2, dt))
        {
            GlobalFunctions.PopResUnenoughTip(2, 0, null, true);
            return;
        }

        int gold = Convert.ToInt32(ctrl_LabelTotalCoin.text);
        if (gold > 0 && !GlobalFunctions.CheckEnoughMoney(1, gold))
        {
            GlobalFunctions.PopResUnenoughTip(1, 0, null, true);
            return;
        }

        int i = 0;
        ItemData iData;
        ItemProxy proxy = GlobalFunctions.GetProxy<ItemProxy>();
        string str = string.Empty;
        for (i = 0; i < shoppingCart.Count; i++)
        {
            iData = proxy.GetData(shoppingCart[i].id);
            str += iData.name + ",";
        }

        // The cart is non-empty here, so the Substring drops exactly the trailing comma; "A,B,"
        // becomes "A,B".
        str = string.Format("是否购买\n{0} " , str.Substring(0, str.Length - 1));
            
        TipPanelData data = new TipPanelData();
        data.str = str;
        // The cart is read when OK is pressed, so its contents at that moment are what gets sent.
        data.OkAction = () =>
        {
            ByteArray byteArr = new ByteArray();
            // Layout: a short entry count, then each entry's id followed by the int 1.
            EnCodeMsg.EncodeShort(byteArr, (short)shoppingCart.Count);

            for (i = 0; i < shoppingCart.Count; i++)
            {
                EnCodeMsg.EncodeInt(byteArr, shoppingCart[i].id);
                EnCodeMsg.EncodeInt(byteArr, 1);
            }
            GlobalFunctions.SendByteArrayMsg("3011", byteArr);
        };

        GlobalFunctions.OpenPanel(WindowID.WindowID_PopupTextTipsPanel, data , false);
    }

    /// <summary>
    /// 购买成功后刷新界面
    /// </summary>
    public void RefreshAfterBuy(List<int> updateList)
    {
        // Receives the bought offer ids. Each one is put into its RoleProxy slot; if it is on the
        // current tab's grid, it is also marked owned, worn and selected, and shown on the model.
        RoleProxy role = GlobalFunctions.GetProxy<RoleProxy>();
        this.ownList = GlobalFunctions.GetProxy<ItemProxy>().GetFashionItem();
        FashionShopItem item = null;
        ShopProxy proxy = GlobalFunctions.GetProxy<ShopProxy>();
        for (int i = 0; i < updateList.Count; i++)
        {
            FashionShopData data = proxy.GetFashionShopData(updateList[i]);
            ITEM_EFFECT_TYPE itemType = (ITEM_EFFECT_TYPE)Enum.Parse(typeof(ITEM_EFFECT_TYPE), data.type.ToString());
            role.SetFashionSlotId(itemType, data.id);

            // Only the six reused grid children are searched, so bought items from other tabs just
            // get their slot id set.
            for (int j = 0; j < ctrl_Grid.transform.childCount; j++)
            {
                item = ctrl_Grid.transform.GetChild(j).GetComponent<FashionShopItem>();
                if (item.data != null && item.data.id == updateList[i])
                {
                    item.beOwn = true;
                    if (curDressItem != null)
                    {
                        curDressItem.DoDress(false);
                    }
                    // If the item is already selected, SetChooseItem returns early and its cart
                    // entry stays; the RemoveAll below clears it.
                    SetChooseItem(item);
                    curDressItem = curChooseItem;
                    curDressItem.DoDress(true);
                    ITEM_EFFECT_TYPE t = (ITEM_EFFECT_TYPE)Enum.Parse(typeof(ITEM_EFFECT_TYPE), item.data.type.ToString());
                    ctrl_roleModel.UpdateModelShow(t, role.GetFashionSlotStr(t, item.data.id));
                }
            }
        }

        shoppingCart.RemoveAll((FashionShopData value) => { return updateList.Contains(value.id); });

        // When the cart is empty, the labels are set to 0 directly.
        if (shoppingCart.Count > 0)
        {
            CaculateShoppingCard();
        }
        else
        {
            ctrl_LabelTotalCoin.text = "0";
            ctrl_LabelTotalDiamond.text = "0";
        }
    }
}
