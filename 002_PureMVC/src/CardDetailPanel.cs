/*
 * Fills a pop-up that shows one card's details. RefreshWindowData reads the CardInfo passed in as
 * WindowData, looks up its config through CardProxy, and sets the note, the equip label, the
 * extra-star text and the upgrade controls from it. ResetWindow just reruns that refresh.
 */
using UnityEngine;

public class CardDetailPanel : BaseWindow {
    public UIButton BtnClose;
    public UIButton BtnEquip;
    public UIButton BtnUpgrade;
    public UILabel LabelEquip;
    public CardDisplay Card;
    public UILabel LabelChange;
    public UILabel LabelPrice;
    public Transform Icon;
    public UILabel LabelExtra;

    public Transform mask;
    public UILabel LabelMF;

    public override void InitWindowOnAwake() {
        windowID = WindowID.WindowID_CardDetailPanel;
        base.InitWindowOnAwake();

        openinfo.windowType = UIWindowType.PopUp;
        openinfo.showMode = UIWindowShowMode.DoNothing;
    }

    public override void ResetWindow() {
        RefreshWindowData();
    }

    public override void RefreshWindowData() {
        // WindowData is expected to hold a CardInfo; its configId selects the config that the rest
        // of the method reads.
        CardInfo data = WindowData as CardInfo;
        // 设置数据
        Card.SetTotalData(data, true);

        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
        CardData carddata = proxy.GetData(data.configId);

        LabelChange.text = carddata.note;

        // The isUpkp flag decides which one of LabelPrice and LabelMF is visible; after these two
        // checks exactly one of them is active.
        if(GlobalFunctions.GetRoleData().isUpkp)
            LabelPrice.gameObject.SetActive(false);
        else
            LabelPrice.gameObject.SetActive(true);

        if(GlobalFunctions.GetRoleData().isUpkp)
            LabelMF.gameObject.SetActive(true);
        else
            LabelMF.gameObject.SetActive(false);

        // Stars above five are shown as the excess only, so a cardstar of 7 displays 2.
        if (data.cardstar>5)//额外星级（该卡牌升到5星以后还能继续升级），
        {
            LabelExtra.gameObject.SetActive(true);
            LabelExtra.text = Localization.Get("额外卡牌") + ":" + (data.cardstar - 5);//显示是否有额外星级
        } 
        else
        {
            LabelExtra.gameObject.SetActive(false);
        }


       
        if (data.Carried == 1)// 如果已装备
        {   LabelEquip.text=Localization.Get("卸下");

        } else {
            LabelEquip.text = Localization.Get("装备");

        }

        // Gold and purple cards below five stars show the localized upgrade text in LabelPrice,
        // and Icon is hidden. At five or more stars the upgrade button is hidden.
        if (carddata.quality==(int)CardQuality.Gold||carddata.quality==(int)CardQuality.PURPLE)//如果卡牌品质为金黄色，品质为紫色
        {
            if (data.cardstar < 5)//如果该金卡或紫卡没有达到5星级提示“升级”
            {
                LabelPrice.text = Localization.Get("升级");
                Icon.gameObject.SetActive(false);
                BtnUpgrade.gameObject.SetActive(true);
            }
            else//大于5星级则隐藏“升级”按钮
            {
                BtnUpgrade.gameObject.SetActive(false);
            }
        }else
            if (data.cardstar < 5) { // 如果本身大于五星级不可继续进阶
            Icon.gameObject.SetActive(true);
            BtnUpgrade.gameObject.SetActive(true);
            // Other qualities below five stars show the gold cost from the rising table, keyed by
            // quality * 10 + star. For example, quality 2 at 3 stars reads entry 23.
            LabelPrice.text = proxy.GetRisingData(carddata.quality * 10 + data.cardstar).GoldNeed.ToString();
        }else
            BtnUpgrade.gameObject.SetActive(false);
    }
}
