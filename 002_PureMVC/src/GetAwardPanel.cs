/*
 * Shows reward popups. GetAwardPanel shows one reward from an int pair, and GetGiftAwardPanel
 * expands a gift item into a grid of reward rows. Both read their input from WindowData when
 * RefreshWindowData runs. Each picks the icon and caption by reward id: small ids are currencies,
 * and other ids are looked up through the item proxy (the gift panel also tries the card and role
 * proxies). The gift panel keeps one instantiated row per reward id across refreshes, and hides
 * the rows that the current gift does not list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 领取奖励界面（单个奖励)
/// </summary>
public class GetAwardPanel : BaseWindow
{
    /// <summary>
    /// Caption under the reward. It holds a text-table entry for currencies or the item name, and
    /// stays empty if the id resolves to nothing.
    /// </summary>
    public UILabel ctrl_LabelTip;
    /// <summary>
    /// Used only for the currency ids 1 to 3; its sprite name is the ResEnum description.
    /// </summary>
    public UISprite ctrl_SpriteIcon;
    public UILabel ctrl_LabelCount;
    /// <summary>
    /// Used only for ids resolved through ItemProxy, and filled by GlobalFunctions.SetItemSprite.
    /// </summary>
    public UISprite ctrl_SpriteItem;
    public UIButton ctrl_Button_Continue;
    public Transform mask;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_GetAwardPanel;
        base.InitWindowOnAwake();
        this.openinfo.windowType = UIWindowType.PopUp;
        this.openinfo.topBarMode = UITopBarMode.None;
        this.openinfo.showMode = UIWindowShowMode.DoNothing;
        this.openinfo.backgroundType = UIWindowBackground.None;
    }

    public override void RefreshWindowData()
    {
        // ResetWindow runs first, so the labels and sprites are already filled when
        // base.RefreshWindowData runs.
        ResetWindow();
        base.RefreshWindowData();
    }

    public override void ResetWindow()
    {
        // WindowData must be an int array of at least two entries, {itemId, count}. For example,
        // {2, 50} shows the Diamond icon, text entry 7027 as the tip and "50" as the count.
        int[] data = (int[])this.WindowData;
        int itemId = data[0];
        int num = data[1];
        ctrl_LabelCount.text = num.ToString();

        string spriteName = string.Empty;
        string atlasName = string.Empty;
        string tip = string.Empty;
        // Both sprites are hidden first, so only the sprite chosen by this id's branch is shown.
        // An id that ItemProxy does not know leaves both hidden and the tip empty.
        ctrl_SpriteIcon.gameObject.SetActive(false);
        ctrl_SpriteItem.gameObject.SetActive(false);
        // Ids 1, 2 and 3 map to Gold, Diamond and RedDiamond, each with its own PublicTConfigProxy
        // text entry for the tip.
        if (itemId == 1)
        {
            ctrl_SpriteIcon.gameObject.SetActive(true);
            ctrl_SpriteIcon.spriteName = EnumHandler.GetDescription(ResEnum.Gold);
            PublicTextData tipText = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPublicTextData(7026);
            tip = tipText.val;
        }
        else if (itemId == 2)
        {
            ctrl_SpriteIcon.gameObject.SetActive(true);
            ctrl_SpriteIcon.spriteName = EnumHandler.GetDescription(ResEnum.Diamond);
            PublicTextData tipText = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPublicTextData(7027);
            tip = tipText.val;
        }
        else if (itemId == 3)
        {
            ctrl_SpriteIcon.gameObject.SetActive(true);
            ctrl_SpriteIcon.spriteName = EnumHandler.GetDescription(ResEnum.RedDiamond);
            PublicTextData tipText = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPublicTextData(7037);
            tip = tipText.val;
        }
        else
        {
            // Any other id is looked up as an item; unlike the gift panel, there is no card or
            // role fallback here.
            ItemData itemData = GlobalFunctions.GetProxy<ItemProxy>().GetData(itemId);
            if (itemData != null)
            {
                atlasName = "IconItem";
                spriteName = itemData.iconSmall;
                tip = itemData.name;
                ctrl_SpriteItem.gameObject.SetActive(true);
                GlobalFunctions.SetItemSprite(ctrl_SpriteItem, itemData);

            }
        }
        ctrl_LabelTip.text = tip;
        base.ResetWindow();
    }

}

/// <summary>
/// 多个道具奖励面板
/// </summary>
public class GetGiftAwardPanel : BaseWindow
{
    public UIButton ctrl_Button_Continue;
    public UIGrid ctrl_Grid_List;
    public Transform ctrl_Item;
    /// <summary>
    /// Cache of instantiated rows keyed by reward id. Rows survive between refreshes and are
    /// reused, so a new gift only creates rows for ids that no earlier gift showed.
    /// </summary>
    IDictionary<int, GameObject> dic = new Dictionary<int, GameObject>();

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_GetGiftAwardPanel;
        base.InitWindowOnAwake();
        this.openinfo.windowType = UIWindowType.PopUp;
        this.openinfo.topBarMode = UITopBarMode.None;
        this.openinfo.showMode = UIWindowShowMode.DoNothing;
        this.openinfo.backgroundType = UIWindowBackground.None;
    }

    public override void RefreshWindowData()
    {
        // EventDelegate.Set replaces any earlier onClick delegates, so repeated refreshes keep a
        // single close handler.
        EventDelegate.Set(ctrl_Button_Continue.onClick, () =>
        {
            GlobalFunctions.ClosePanel(windowID);
        });
        // The template row stays hidden; only its clones under the grid are shown.
        ctrl_Item.gameObject.SetActive(false);
        ResetWindow();
        base.RefreshWindowData();
    }

    public override void ResetWindow()
    {
        base.ResetWindow();
        // WindowData must be a boxed int, the gift's item id.
        int giftId = (int)this.WindowData;
        ItemData gift = GlobalFunctions.GetProxy<ItemProxy>().GetData(giftId);
        // Every cached row is hidden first, so rows left from a previous gift disappear unless
        // this gift lists their id again.
        foreach (GameObject cached in dic.Values)
        {
            cached.SetActive(false);
        }
        // Asks the NGUI grid to lay out its visible children again.
        ctrl_Grid_List.repositionNow = true;
        if (gift != null)
        {
            // GoodsTeam is a two-column table with one row per reward: column 0 is the reward id
            // and column 1 the count. An unknown gift id leaves the grid empty.
            for (int i = 0; i < gift.GoodsTeam.GetLength(0); i++)
            {
                int rewardId = (int)gift.GoodsTeam[i, 0];
                int rewardNum = (int)gift.GoodsTeam[i, 1];

                GameObject item;
                // If the same id appears in two rows, both rows write to the same cached object,
                // and the later row's count and caption are the ones shown.
                if (dic.TryGetValue(rewardId, out item) == false)
                {
                    item = NGUITools.AddChild(ctrl_Grid_List.gameObject, ctrl_Item.gameObject);
                    dic[rewardId] = item;
                }
                // The row template must have children named LabelCount, LabelTip and SpriteIcon.
                UILabel ctrl_LabelCount = item.transform.FindChild("LabelCount").GetComponent<UILabel>();
                ctrl_LabelCount.text = rewardNum.ToString();

                string spriteName = string.Empty;
                // Default atlas for resources and items; only the card and role branches change
                // it.
                string atlasName = "IconItem";
                string tip = string.Empty;

                //资源
                if (rewardId == 1)
                {
                    spriteName = EnumHandler.GetDescription(ResEnum.Gold);
                    tip = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPublicTextData(7026).val;
                }
                else if (rewardId == 2)
                {
                    spriteName = EnumHandler.GetDescription(ResEnum.Diamond);
                    tip = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPublicTextData(7027).val;
                }
                else if (rewardId == 3)
                {
                    spriteName = EnumHandler.GetDescription(ResEnum.RedDiamond);
                    tip = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPublicTextData(7037).val;
                }
                else if (rewardId == 4)
                {
                    spriteName = EnumHandler.GetDescription(ResEnum.Tili);
                    tip = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPublicTextData(7049).val;
                }
                else
                {
                    // Ids above 4 are tried as an item, then as a card, then as a role, stopping
                    // at the first proxy that returns data.
                    ItemData itemData = GlobalFunctions.GetProxy<ItemProxy>().GetData(rewardId);
                    //道具
                    if (itemData != null)
                    {
                        spriteName = itemData.iconSmall;
                        tip = itemData.name;
                    }
                    else
                    {
                        CardData card = GlobalFunctions.GetProxy<CardProxy>().GetData(rewardId);
                        //卡牌
                        if (card != null)
                        {
                            spriteName = card.cardIcon;
                            tip = card.cardName;


                            // Card type picks the atlas: 2 uses mounticon, 3 uses peticon, and any
                            // other type uses skillicon.
                            if (card.type == 2)//坐骑
                            {
                                atlasName = "mounticon";
                            }
                            else if (card.type == 3)//宠物
                            {
                                atlasName = "peticon";
                            }
                            else
                            {
                                atlasName = "skillicon";
                            }
                        }
                        else
                        {
                            //卡角色
                            int leaderId = rewardId * 100 + 1;
                            // The role is looked up with rewardId * 100 + 1, so reward 7 looks up
                            // 701. The icon name is "head0" followed by jobType, so jobType 2
                            // gives head02.
                            LeaderData role = GlobalFunctions.GetProxy<RoleProxy>().GetData(leaderId);
                            if (role != null)
                            {
                                spriteName = "head0" + role.jobType;
                                tip = role.name;
                                atlasName = "headicon";
                            }
                        }
                    }
                }
                UILabel ctrl_LabelTip = item.transform.FindChild("LabelTip").GetComponent<UILabel>();
                ctrl_LabelTip.text = tip;
                UISprite ctrl_SpriteIcon = item.transform.FindChild("SpriteIcon").GetComponent<UISprite>();
                // If no branch found data, spriteName and tip stay empty and the row is still
                // shown.
                GlobalFunctions.SetSprite(ctrl_SpriteIcon, atlasName, spriteName);
                // Resizes the sprite to the native size of whichever sprite was just set.
                ctrl_SpriteIcon.MakePixelPerfect();
                item.gameObject.SetActive(true);
                ctrl_Grid_List.repositionNow = true;

            }
        }

    }
}
