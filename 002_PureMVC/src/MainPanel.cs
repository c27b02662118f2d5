/*
 * Builds the main menu window. It loads the role's models and stats, enables or disables menu
 * buttons for offline play and for level progress, and shows badges and gift shortcut buttons.
 * RefreshWindowData fills the buttons array and then calls ResetWindow, which reads that array, so
 * ResetWindow depends on a prior refresh. Refreshing can also chain a one-time notice panel and a
 * periodic gift panel, driven by counters and flags in GlobalVariables.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainPanel : BaseWindow
{
    public const string NAME = "MainPanel";

    public UIButton BtnActivity;
    public UIButton BtnShop;
    public UIButton BtnEmail;
    public UIButton BtnMount;
    public UIButton BtnSkill;
    public UIButton BtnPet;

    public UIButton BtnSelectRole;
    public UILabel LabelRoleName;
    public UILabel LabelRoleLv;

    public UIButton StageMode;
    public UIButton EndlessMode;
    public UIButton FightMode;
    public UIButton ExciseMode;
    public UIButton WebMode;

    public UIButton BtnAlbum;
    public Transform TransFight;
    public Transform TransEndless;
    public Transform TransStage;
    public Transform TransExicise;
    public Transform TransWeb;

    public UIButton BtnRank;
    public UIButton BtnAchievement;
    public UIButton BtnSign;
    public UIButton BtnSet;
    public UIButton BtnFCharge;
    public UIButton BtnVip;
    public UIButton BtnGift;

    public UIAnimationObject Model_Mount;
    public UIAnimationObject Model_Role;
    public UIAnimationObject Model_Pet;

    public UILabel Label_WinCount;
    public UILabel Label_Points;
    public UILabel Label_PassCount;
    public UILabel Label_Fight;
    public UILabel Label_Endless;
    public UILabel Label_FightTip;
    public UILabel Label_EndTip;

    public UIGrid ctrl_Grid_List;
    [HideInInspector]
    private UIButton[] buttons;
    [HideInInspector]
    private UIButton[] TipButtons;

    [HideInInspector]
    private Dictionary<int, GameObject> giftdic = new Dictionary<int, GameObject>();

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_MainPanel;
        base.InitWindowOnAwake();
        openinfo.isStartWindow = true;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.windowType = UIWindowType.Normal;
        openinfo.topBarMode = UITopBarMode.Need;
        openinfo.backgroundType = UIWindowBackground.Main_Bg;
        this.waitTweenComplete = true;

        // Offline mode shows only the exercise and web mode groups. Online mode shows fight,
        // endless and stage.
        TransFight.gameObject.SetActive(!GlobalVariables.beOffline);
        TransEndless.gameObject.SetActive(!GlobalVariables.beOffline);
        TransStage.gameObject.SetActive(!GlobalVariables.beOffline);
        TransExicise.gameObject.SetActive(GlobalVariables.beOffline);
        TransWeb.gameObject.SetActive(GlobalVariables.beOffline);
    }

    public override void RefreshWindowData()
    {
        base.RefreshWindowData();
        BtnGift.gameObject.SetActive(false);

        buttons = new UIButton[] { BtnActivity, BtnShop, BtnEmail, BtnSelectRole, FightMode, BtnRank, BtnAchievement, BtnSign, BtnFCharge, StageMode, EndlessMode, BtnVip, BtnMount, BtnSkill, BtnPet };
        RoleData data = GlobalFunctions.GetRoleData();
        LeaderData ldata = GlobalFunctions.GetProxy<RoleProxy>().GetData(data.roleId);
        this.LabelRoleName.text = ldata.name;
        this.LabelRoleLv.text = ldata.Lv.ToString();

        Model_Role.LoadHeroModel(data);
        Model_Pet.LoadCardModel(data.petCardId);
        Model_Mount.LoadCardModel(data.mountCardId);

        this.ResetWindow();
        if (!GlobalVariables.InGuide)
        {
            SoundManager.GetInstance().PlaySound(SoundType.MENU_LOOP);
        }

        Label_WinCount.text = (data.athleticsDiamondVictoryTimes + data.athleticsGoldVictoryTimes).ToString();
        Label_Points.text = data.wjpoints.ToString();
        Label_PassCount.text = GlobalFunctions.GetProxy<LevelDataProxy>().GetNowPass.ToString();

        // The notice opens once per ToShownNoticePanel reset, and never during a guide or offline.
        // Passing true makes NoticePanel chain the gift panel and sign-in on close.
        if (!GlobalVariables.ToShownNoticePanel
            && !GlobalVariables.InGuide
            && !GlobalVariables.beOffline)
        {
            GlobalVariables.ToShownNoticePanel = true
            ;
            GlobalFunctions.OpenPanel(WindowID.WindowID_NoticePanel, true);
        }

        if (GlobalVariables.PushGift == 1 && GlobalVariables.m_bIsFighted)
        {
            // Example with BackTimes 3: counts 3 and 6 open the MNC gift panel, and counts 0, 1,
            // 2, 4 and 5 open MYC. A BackTimes of 0 always gives MYC.
            if(GlobalVariables.m_CurOpenMainPanelCount != 0 && GlobalVariables.BackTimes != 0 && GlobalVariables.m_CurOpenMainPanelCount % GlobalVariables.BackTimes == 0)
            {
                GlobalFunctions.OpenGiftPanel(GiftShowType.MNC);
            }
            else
            {
                GlobalFunctions.OpenGiftPanel(GiftShowType.MYC);
            }
            // Clearing the flag means the next refresh shows no gift until m_bIsFighted is set
            // again.
            GlobalVariables.m_bIsFighted = false;
            GlobalVariables.m_CurOpenMainPanelCount++;
        }
    }

    public override void ResetWindow()
    {
        // This value is provisional: the IsComLevel(30105) check below overwrites it.
        EndlessMode.isEnabled = true;

        var enabled = true;
        if (GlobalVariables.beOffline)
        {
            enabled = false;
        }

        ctrl_Grid_List.gameObject.SetActive(enabled);

        // Offline disables every listed button. The level checks below still reassign FightMode
        // and EndlessMode afterwards, so their state comes from progress alone.
        for (var i = 0; i < buttons.Length; i++)
        {
            var btn = buttons[i];
            if (btn != null)
            {
                btn.isEnabled = enabled;
            }
        }

        var pro = GlobalFunctions.GetProxy<LevelDataProxy>();
        // FightMode and its label depend on IsComLevel(30110), and EndlessMode on
        // IsComLevel(30105). The tip labels show only while the check fails.
        var isActive = pro.IsComLevel(30110);
        Label_Fight.gameObject.SetActive(isActive);
        Label_FightTip.gameObject.SetActive(!isActive);
        FightMode.isEnabled = isActive;

        isActive = pro.IsComLevel(30105);
        Label_Endless.gameObject.SetActive(isActive);
        Label_EndTip.gameObject.SetActive(!isActive);
        EndlessMode.isEnabled = isActive;

        UpdateTipShow();

        if (!GlobalVariables.beOffline)
        {
            GlobalFunctions.SendMsg("1041");
        }

        ShowGiftButton();

        base.ResetWindow();
    }

    public void UpdateTipShow()
    {
        RoleProxy pro = GlobalFunctions.GetProxy<RoleProxy>();
        // Each array index is the tip id passed to GetTipState. Ids 0 and 10 have no button, and
        // the loop runs ids 1 to 11.
        TipButtons = new UIButton[] { null, BtnSign, BtnShop, BtnEmail, BtnFCharge, BtnAchievement, BtnSelectRole, BtnMount, BtnActivity, BtnVip, null, BtnAlbum };
        for (int i = 1; i < 12; i++)
        {
            UIButton btn = TipButtons[i];
            if (btn != null)
            {
                bool state = pro.GetTipState(i);
                Transform spriteTips = btn.transform.FindChild("Sprite_Tips");
                // Buttons without a "Sprite_Tips" child are left unchanged.
                if (spriteTips != null)
                {
                    spriteTips.gameObject.SetActive(state);
                }
            }
        }
    }

    public void ShowGiftButton()
    {
        GiftProxy giftProxy = GlobalFunctions.GetProxy<GiftProxy>();
        GiftOrderData data = giftProxy.GetGiftOrderData(1);
        if (data == null)
        {
            return;
        }

        int quantity = 0;
        foreach (GiftOrder go in data.GetGiftOrderList)
        {
            // At most two gift buttons are made visible per call. Gifts with no data, or whose
            // prop the role already holds, do not count toward the two.
            if (quantity >= 2)
            {
                break;
            }
            int giftId = go.Id;
            GiftData gift = giftProxy.GetData(giftId);
            if (gift == null)
            {
                continue;
            }

            if (GlobalFunctions.GetProxy<RoleProxy>().IsContainGift(gift.propId))
            {
                // A gift the role already holds has its cached button hidden rather than removed.
                if (giftdic.ContainsKey(giftId))
                {
                    giftdic[giftId].gameObject.SetActive(false);
                }
                continue;
            }
            quantity++;

            GameObject go1;
            if (!giftdic.TryGetValue(giftId, out go1))
            {
                go1 = NGUITools.AddChild(ctrl_Grid_List.gameObject, BtnGift.gameObject);
                giftdic.Add(giftId, go1);
            }

            go1.gameObject.SetActive(true);
            UISprite sprite = go1.GetComponent<UISprite>();
            sprite.spriteName = gift.icon1;

            UIButton btn = go1.GetComponent<UIButton>();
            // Set replaces any earlier handler, so repeated refreshes don't stack clicks. Each
            // handler captures its own giftId.
            EventDelegate.Set(btn.onClick, () =>
            {
                GlobalFunctions.OpenPanel(WindowID.WindowID_GiftPanel, new GiftPanelInfo { id = giftId });
            });

            // Asks the grid to lay out the visible buttons again.
            ctrl_Grid_List.repositionNow = true;
        }
    }
}
