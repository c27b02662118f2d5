/// <summary>
/// 签到奖励面板
/// </summary>
public class SignInPanel : BaseWindow
{
    public UISprite ctrl_Sprite_1;
    public UISprite ctrl_Sprite_2;
    public UISprite ctrl_Sprite_3;
    public UISprite ctrl_Sprite_4;
    public UISprite ctrl_Sprite_5;
    public UISprite ctrl_Sprite_6;
    public UISprite ctrl_Sprite_7;
    public UIProgressBar Bar_Progress;
    public UIButton Btn_Close;
    public UIButton Btn_ok;
    public UILabel LabeTips;

    /// <summary>
    /// Index 0 is null so a day number indexes its slot directly, and the loops start at 1.
    /// </summary>
    UISprite[] sps;

    string[][] bgIcon;
    /// <summary>
    /// Odd days use the top pair of backgrounds and even days the bottom pair. Variant 1 marks a
    /// reached, claimable day, and variant 2 marks the others.
    /// </summary>
    private string topbg1 = "signin_icon_bg01";
    private string topbg2 = "signin_icon_bg02";
    private string bottombg1 = "signin_icon_bg03";
    private string bottombg2 = "signin_icon_bg04";

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_SignInPanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.Normal;
        openinfo.topBarMode = UITopBarMode.Need;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.backgroundType = UIWindowBackground.Main_Bg;
    }

    public override void RefreshWindowData()
    {
        GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.SIGNIN_GUIDE);
       
        // sps is built here because ResetWindow reads it and runs right after.
        sps = new UISprite[] { null, ctrl_Sprite_1, ctrl_Sprite_2, ctrl_Sprite_3, ctrl_Sprite_4, ctrl_Sprite_5, ctrl_Sprite_6, ctrl_Sprite_7 };
        ResetWindow();
        Btn_Close.gameObject.SetActive(false);
        base.RefreshWindowData();
    }


    public override void ResetWindow()
    {
        // WindowData must be an object array holding a boxed short sign-day count and a boxed
        // bool; other shapes make these casts throw.
        object[] args = (object[])WindowData;
        short signDays = (short)args[0];
        bool canSign = (bool)args[1];

        int tips = 7054;
        // A count of 0 to 2 picks one public text id, and any other count, negatives included,
        // picks the other.
        if (signDays >= 0 && signDays < 3)
            tips = 7053;
        LabeTips.text = GlobalFunctions.GetPublicText(tips);
        // nowDay is today's 1-based slot. With signDays 2, slots 1 and 2 are past and slot 3 is
        // today.
        int nowDay = signDays + 1;




        // The bar advances one GetProportion(1, 6) step per signed day.
        Bar_Progress.value = GlobalFunctions.GetProportion(1, 6) * signDays;

        SignInProxy proxy = GlobalFunctions.GetProxy<SignInProxy>();

        bool flag = false;
        for (int i = 1; i < sps.Length; i++)
        {
            UISprite tempsp = sps[i];
            // Children are found by name (Btn_i, SpriteIcon, SpriteSelect, LabelCount), and a
            // missing child throws here.
            UIButton btn = tempsp.transform.FindChild("Btn_" + i).GetComponent<UIButton>();
            UISprite bgSprite = btn.GetComponent<UISprite>();
            UISprite iconSprite = btn.transform.FindChild("SpriteIcon").GetComponent<UISprite>();
            UISprite selectSprite = btn.transform.FindChild("SpriteSelect").GetComponent<UISprite>();
            UILabel countLabel = btn.transform.FindChild("LabelCount").GetComponent<UILabel>();
            selectSprite.gameObject.SetActive(false);
            // With no reward data for day i, the icon and count keep whatever they showed before.
            SignInData data = proxy.GetData(i);
            if (data != null)
            {
                countLabel.text = data.itemCount.ToString();

                // Item ids 1, 2 and 7 use the Gold, Diamond and Card resource sprites, and any
                // other id is resolved through the item proxy.
                if (data.itemId == 1)
                {
                    iconSprite.spriteName = EnumHandler.GetDescription(ResEnum.Gold);
                }
                else if (data.itemId == 2)
                {
                    iconSprite.spriteName = EnumHandler.GetDescription(ResEnum.Diamond);
                }
                else if (data.itemId == 7)
                {
                    iconSprite.spriteName = EnumHandler.GetDescription(ResEnum.Card);
                }
                else
                {
                    ItemData item = GlobalFunctions.GetProxy<ItemProxy>().GetData(data.itemId);
                    if (item != null)
                    {
                        GlobalFunctions.SetItemSprite(iconSprite, item);
                    }
                }
            }

            string str = string.Empty;

            // Past days get variant 1. Today gets variant 1 if it can still be signed and variant
            // 2 if not. Later days get variant 2. For example, with nowDay 3 and canSign false,
            // odd slot 3 gets topbg2.
            if (i % 2 != 0)
            {
                if (i <= nowDay)
                {
                    str = topbg1;
                    if (i == nowDay && !canSign)
                    {
                        str = topbg2;
                    }
                }
                else
                {
                    str = topbg2;
                }

            }
            else
            {
                if (i <= nowDay)
                {
                    str = bottombg1;
                    if (i == nowDay && !canSign)
                    {
                        str = bottombg2;
                    }
                }
                else
                {
                    str = bottombg2;
                }
            }

            if (i < nowDay)
            {
                selectSprite.gameObject.SetActive(true);
            }
            // Every slot button starts disabled and only today's is re-enabled when canSign.
            // EventDelegate.Set replaces the handler, so repeated resets do not stack sends.
            btn.isEnabled = false;
            EventDelegate.Set(btn.onClick, () =>
            {
                DCEvent.onEvent("GameSign");
                GlobalFunctions.SendMsg("9003", null);
            });
            if (i == nowDay && canSign)
            {
                btn.isEnabled = true;
                flag = true;
            }
            bgSprite.spriteName = str;
            // Slots before today get the current-label sprite, and today and later slots get the
            // other one.
            if (i < nowDay)
            {
                tempsp.spriteName = "signin_label_current";
            }
            else
            {
                tempsp.spriteName = "signin_label_other";
            }
        }

        // Btn_ok is enabled only when some slot was claimable. Otherwise it stays disabled and
        // keeps any handler from an earlier reset.
        Btn_ok.isEnabled = false;
        if (flag)
        {
            Btn_ok.isEnabled = true;
            EventDelegate.Set(Btn_ok.onClick, () =>
            {
                DCEvent.onEvent("GameSign");
                GlobalFunctions.SendMsg("9003", null);
            });
        }
        base.ResetWindow();
    }
}
