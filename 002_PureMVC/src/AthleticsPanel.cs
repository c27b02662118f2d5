
/// <summary>
/// Shows the arena entry screen with the entry costs, the reward values and the player's remaining
/// attempts for the coin and diamond modes. On every refresh it sets up the honor shop button and
/// the report tip, then runs ShowGiftButton. ShowGiftButton pairs three gift slot ids with buttons
/// and looks up each slot in GiftProxy. It hides buttons whose gift the role already holds, and
/// otherwise shows them with a handler that opens GiftPanel for that slot.
/// </summary>
public class AthleticsPanel : BaseWindow 
{
    // coin
    public UILabel ctrl_LabelCoin;
    public UILabel ctrl_LabelCrystal1;
    public UILabel ctrl_LabelCoinCount;
    public UIButton ctrl_BtnCoin;

    // diamond
    public UILabel ctrl_LabelDiamond;
    public UILabel ctrl_LabelCrystal2;
    public UILabel ctrl_LabelDiamondCount;
    public UIButton ctrl_BtnDiamond;

    public UIButton ctrl_BtnReport;
    public UIButton ctrl_BtnHornorShop;
    public UILabel ctrl_LabelCrystal;

    public UIButton BtnGift01;
    public UIButton BtnGift02;
    public UIButton BtnGift03;

    public override void InitWindowOnAwake()
    {
        this.preWindowID = WindowID.WindowID_MainPanel;
        this.windowID = WindowID.WindowID_AthleticsPanel;
        base.InitWindowOnAwake();
        this.openinfo.windowType = UIWindowType.Normal;
        this.openinfo.showMode = UIWindowShowMode.HideOther;
        this.openinfo.topBarMode = UITopBarMode.NeedButNoHeart;
        this.openinfo.backgroundType = UIWindowBackground.Athletics_Bg;
    }

    public override void RefreshWindowData()
    {
        // Sets a flag on the UI controller so the back control is shown on this screen.
        UIController.GetInstance().beforceToShowBack = true;
        RoleData roleData = GlobalFunctions.GetRoleData();
        ctrl_LabelCrystal.text = roleData.rdiamond.ToString();
        ctrl_LabelCoin.text = GlobalFunctions.GetPublicValue(63).ToString();
        ctrl_LabelCrystal1.text = GlobalFunctions.GetPublicValue(65).ToString();
        ctrl_LabelDiamond.text = GlobalFunctions.GetPublicValue(64).ToString();
        ctrl_LabelCrystal2.text = GlobalFunctions.GetPublicValue(67).ToString();
        ctrl_LabelCoinCount.text = roleData.athleticsGoldTimes.ToString();
        ctrl_LabelDiamondCount.text = roleData.athleticsDiamondTimes.ToString();
        // EventDelegate.Set replaces the existing handler list, so refreshing the panel again does
        // not stack duplicate shop requests.
        EventDelegate.Set(ctrl_BtnHornorShop.onClick, () =>
        {
            GlobalFunctions.SendMsg("8011", null);
        });

        // The red-dot child named Sprite_Tips on the report button follows RoleProxy tip state 10.
        UISprite tip = ctrl_BtnReport.transform.FindChild("Sprite_Tips").GetComponent<UISprite>();
        bool value = GlobalFunctions.GetProxy<RoleProxy>().GetTipState(10);
        tip.gameObject.SetActive(value);

        ShowGiftButton();
    }

    public void ShowGiftButton()
    {
        // Each row pairs a gift slot id, which is the key passed to GiftProxy.GetData, with the
        // button that shows that slot.
        object[][] pairs = new object[][] 
        { 
            new object[]{6,BtnGift01},  //左1
            new object[]{3,BtnGift02},//左2
            new object[]{4,BtnGift03},//右1
        }; 

        GiftProxy proxy = GlobalFunctions.GetProxy<GiftProxy>();
        for (int i = 0; i < pairs.Length; ++i)
        {
            int pos = (int)pairs[i][0];
            UIButton btn = pairs[i][1] as UIButton;
            GiftData giftData = proxy.GetData(pos);
            // When a slot has no gift data, its button keeps whatever active state it already had.
            if (giftData == null)
            {
                continue;
            }
            if (GlobalFunctions.GetProxy<RoleProxy>().IsContainGift(giftData.propId))
            {
                btn.gameObject.SetActive(false);
            }
            else
            {
                btn.gameObject.SetActive(true);
                // pos is declared inside the loop body, so each handler captures the slot of its
                // own iteration. For example, BtnGift02 opens slot 3.
                EventDelegate.Set(btn.onClick, () =>
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_GiftPanel, new GiftPanelInfo() { id = pos, });
                });
            }
        }
    }
}
