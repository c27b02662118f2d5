/*
 * Date:2016/1/7
 * Desc:章节选关界面
 * Moudle:UI/PageOne.cs
 * */

using System.Collections.Generic;
using UnityEngine;
using UnitySocket;

/// <summary>
/// Stage preparation page. InitPage shows either star goals or endless points for one level, then
/// builds a grid of buyable items whose buy callbacks come from IaddItem. UpdateItemCount refreshes
/// a row after its held count changes.
/// </summary>
public class PageOne : MonoBehaviour
{
    public UIGrid Grid_List;
    public UILabel LabelPass;
    public UISprite Sp_1;
    public UISprite Sp_2;
    public UISprite Sp_3;
    public UISprite SpriteInfo;
    public Transform SpriteInfo2;
    public UILabel LabelPoint;
    public UILabel LabelPoint2;

    public Transform Go_Item;
    public UILabel Label_3;
    public UILabel Label_2;
    public UILabel Label_1;
    /// <summary>
    /// Maps each item config id to its count badge sprite, registered once by AddItem.
    /// UpdateItemCount reads it with the indexer, so AddItem must have run for that id first.
    /// </summary>
    private Dictionary<int, UISprite> dic = new Dictionary<int, UISprite>();
    /// <summary>
    /// Maps each item config id to its row, so repeated InitPage calls reuse the same grid child
    /// instead of cloning the template again.
    /// </summary>
    private Dictionary<int, GameObject> gdic = new Dictionary<int, GameObject>();

    public Transform SpriteGift;
    public UIButton ButtonBuy;
    public UILabel LabelPrice;

    /// <summary>
    /// Walks gift order list 6 and features the first gift whose prop the role does not hold. Its
    /// texture is shown, and the buy button starts payment with its pay id. If no gift qualifies, a
    /// fallback texture is shown and the button opens the shop gift panel. Null order data returns
    /// before any widget changes.
    /// </summary>
    public void ShowGiftTex()
    {
        GiftProxy giftProxy = GlobalFunctions.GetProxy<GiftProxy>();
        GiftOrderData giftOrderData = giftProxy.GetGiftOrderData(6);
        if (giftOrderData == null) return;
        TextureComponent tc = SpriteGift.GetComponent<TextureComponent>();
        foreach (GiftOrder giftOrder in giftOrderData.GetGiftOrderList)
        {
            int giftId = giftOrder.Id;
            GiftData data = giftProxy.GetData(giftId);
            if (data == null) continue;
            //价格
            PayData payData = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPayData(data.payid);
            if (payData != null)
            {
                // This is set before the ownership check, so a gift the role already holds still
                // writes its price. The last gift the loop reaches decides the text.
                LabelPrice.text = payData.GetPrice.ToString() + "元";
            }
            if (GlobalFunctions.GetProxy<RoleProxy>().IsContainGift(data.propId) == false)
            {

                tc.setTexture(string.Format("photo/{0}.png", data.icon4), TextureWrapMode.Clamp);
                // Set replaces any earlier handler, so repeated calls do not stack clicks. The
                // handler re-reads the gift by the captured giftId when clicked.
                EventDelegate.Set(ButtonBuy.onClick, () =>
                {
                    GiftData _data = GlobalFunctions.GetProxy<GiftProxy>().GetData(giftId);
                    DCEvent.onEvent(string.Format("点击购买{0}", _data.name));
                    GlobalFunctions.SendNotification("ANYSDK_PAY", _data.payid);
                });
                // Returning here skips the fallback texture and handler below.
                return;
            }
        }
        tc.setTexture(string.Format("photo/{0}.png", "gift_small"), TextureWrapMode.Clamp);
        EventDelegate.Set(ButtonBuy.onClick, () =>
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_ShopGiftPanel, true);
        });
    }
    /// <summary>
    /// 初始化章节数据
    /// </summary>
    /// <param name="id"></param>
    public void InitPage(int id)
    {
        ShowGiftTex();
        int _id = id;
        LevelData _LevelData = GlobalFunctions.GetProxy<LevelDataProxy>().GetLevelData(_id);
        //是否是无尽关卡
        if (_LevelData.levelType == 2)
        {
            // Level type 2 shows the endless widget with the role's wjpoints in both labels and
            // skips the stars, tasks and level name.
            SpriteInfo2.gameObject.SetActive(true);
            LabelPoint.text = GlobalFunctions.GetRoleData().wjpoints.ToString();
            LabelPoint2.text = GlobalFunctions.GetRoleData().wjpoints.ToString();
        }
        else
        {
            SpriteInfo2.gameObject.SetActive(false);
            // Index 0 is padding, so index i matches the star count needed. With star 2, Sp_1 and
            // Sp_2 turn white and Sp_3 gray. A level with no pass record counts as 0 stars.
            UISprite[] spStarGoles = { null, Sp_1, Sp_2, Sp_3 };
            LevelPassInfo pass = GlobalFunctions.GetProxy<LevelDataProxy>().GetLevelPassDataById(id);
            int star = 0;
            if (pass != null)
            {
                star = pass.star;
            }
            for (int i = 1; i < spStarGoles.Length; i++)
            {
                UISprite sp = spStarGoles[i];
                if (star >= i)
                {
                    sp.color = Color.white;
                }
                else
                {
                    sp.color = Color.gray;
                }
            }
            //关卡总体信息
            if (_LevelData != null)
            {
                // The same padding applies here: slot i holds the task for star goal i. Ids of 0
                // or less are skipped, leaving that label's text as it was.
                int[] taskIds = { 0, _LevelData.taskId_01, _LevelData.taskId_02, _LevelData.taskId_03 };
                for (int i = 1; i <= 3; i++)
                {
                    int taskid = taskIds[i];
                    if (taskid > 0)
                    {
                        TaskData taskdata = GlobalFunctions.GetProxy<TaskProxy>().GetTaskData(taskid);
                        if (taskdata != null)
                        {
                            string missionInfo = taskdata.missionInfo;
                            int num = taskdata.missionNum;
                            if (i == 1)
                            {
                                setTaskInfo1(missionInfo, num);
                            }
                            else if (i == 2)
                            {
                                setTaskInfo2(missionInfo, num);
                            }
                            else if (i == 3)
                            {
                                setTaskInfo3(missionInfo, num);
                            }
                        }
                    }
                }
                LabelPass.text = _LevelData.levelName;
            }
        }
        ItemProxy itemPoxy = GlobalFunctions.GetProxy<ItemProxy>();
        List<ItemData> lists = itemPoxy.GetOpenItem();
        // Builds or refreshes one row per open item. In endless levels, item 50105 is skipped.
        foreach (ItemData data in lists)
        {
            //无尽模式下，屏蔽50105道具
            if (_LevelData.levelType == 2 && data.id == 50105)
            {
                continue;
            }
            int configId = data.id;
            int haveNum = 0;
            RoleItemData serverData = itemPoxy.GetItemByConfigId(data.id);
            if (serverData != null)
            {
                haveNum = serverData.count;
            }
            // Payload for message 3005: the config id, then 1. It is built once here and resent
            // unchanged on every buy click for this row.
            ByteArray bytes = new ByteArray();
            EnCodeMsg.EncodeInt(bytes, configId);
            EnCodeMsg.EncodeInt(bytes, 1);
            IaddItem(data, haveNum, bytes);
        }
        // Hides the template row that AddItem clones.
        Go_Item.gameObject.SetActive(false);
    }
    /// <summary>
    /// Registers a row's buy callback. Price, currency type and pile limit are read from the config
    /// now. The held count is read again from ItemProxy at click time, so purchases made since
    /// InitPage are counted.
    /// </summary>
    public void IaddItem(ItemData config, int count, ByteArray bytes)
    {
        int type = config.moneytype;
        int num = config.money;
        int maxnum = config.pilecount;
        int havacount = count;
        AddItem(config, count, () =>
        {
            bool flag = true;
            int diffValue = 0;
            RoleItemData curData = GlobalFunctions.GetProxy<ItemProxy>().GetItemByConfigId(config.id);
            havacount = curData != null ? curData.count : 0;
            // At or above the pile limit, the buy stops with tip 7006 and nothing is sent.
            if (havacount >= maxnum)
            {
                GlobalFunctions.SendTipMsg(7006);
                return;
            }
            // When isBuyhj is set, the else branch sends 3005 without any gold or diamond check.
            if (GlobalFunctions.GetRoleData().isBuyhj == false)
            {
                // Any money type other than gold is checked against diamonds.
                if (type == (int)ResEnum.Gold)
                {
                    flag = GlobalFunctions.GetRoleData().gold >= num;
                    // Shortfall passed to the prompt. A price of 100 with 60 gold gives 40. The
                    // value is negative when affordable and is then unused.
                    diffValue = num - GlobalFunctions.GetRoleData().gold;
                }
                else
                {
                    flag = GlobalFunctions.GetRoleData().diamond >= num;
                    diffValue = num - GlobalFunctions.GetRoleData().diamond;
                }
                if (flag == true)
                {
                    DCItem.buyInLevel(config.id.ToString(), config.name, 1, num, type == (int)ResEnum.Gold ? "金币" : "钻石", "无尽准备界面", "39101");
                    GlobalFunctions.SendByteArrayMsg("3005", bytes);
                }
                else
                {
                    // The prompt gets the shortfall and a callback that records the purchase and
                    // sends the same 3005 payload if the prompt invokes it.
                    GlobalFunctions.PopResUnenoughTip(type, diffValue, () =>
                    {
                        DCItem.buyInLevel(config.id.ToString(), config.name, 1, num, type == (int)ResEnum.Gold ? "金币" : "钻石", "无尽准备界面（资源不足时）", "39101");
                        GlobalFunctions.SendByteArrayMsg("3005", bytes);
                    }, true);
                }
            }
            else
            {
                GlobalFunctions.SendByteArrayMsg("3005", bytes);
            }
        });
    }
    /// <summary>
    /// Fills one grid row, cloning the template only the first time an id is seen. The count passed
    /// in decides whether the badge shows and whether clicking the background can select the row.
    /// </summary>
    private void AddItem(ItemData config, int count, EventDelegate.Callback callback)
    {
        GameObject _obj;
        if (!gdic.TryGetValue(config.id, out _obj))
        {

            _obj = NGUITools.AddChild(Grid_List.gameObject, Go_Item.gameObject);
            gdic.Add(config.id, _obj);
        }
        _obj.gameObject.SetActive(true);
        _obj.name = "Go_Item_" + config.id;

        UISprite itemIcon = _obj.transform.FindChild("ItemIcon").GetComponent<UISprite>();
        itemIcon.spriteName = config.iconSmall;
        //数量
        UISprite havespt = _obj.transform.FindChild("LabelCount").GetComponent<UISprite>();
        // A count of 0 hides the badge entirely rather than showing "0".
        havespt.gameObject.SetActive(count > 0);
        UILabel LabelNum = havespt.transform.FindChild("LabelNum").GetComponent<UILabel>();
        LabelNum.text = count.ToString();
        // The badge is recorded only once. A reused row keeps the same child, so the first entry
        // stays valid.
        if (!dic.ContainsKey(config.id))
        {
            dic.Add(config.id, havespt);
        }
        //价格
        UISprite ResIcon = _obj.transform.FindChild("ResIcon").GetComponent<UISprite>();
        // Gold items show the gold icon; every other money type shows the diamond icon.
        ResIcon.spriteName = config.moneytype == (int)ResEnum.Gold ? EnumHandler.GetDescription(ResEnum.Gold) : EnumHandler.GetDescription(ResEnum.Diamond);
        UILabel LabelResNum = ResIcon.transform.FindChild("LabelRes").FindChild("LabelResNum").GetComponent<UILabel>();
        LabelResNum.text = config.money.ToString();

        //描述
        UILabel LabelInfo = _obj.transform.FindChild("LabelInfo").GetComponent<UILabel>();
        LabelInfo.text = config.strInfo;

        //按钮
        UIButton ButtonBuy = _obj.transform.FindChild("ButtonBuy").GetComponent<UIButton>();

        // Set replaces the previous callback, so a reused row does not keep firing an old purchase
        // closure.
        EventDelegate.Set(ButtonBuy.onClick, callback);

        UILabel LabelUnlock = _obj.transform.FindChild("LabelUnlock").GetComponent<UILabel>();
        LabelUnlock.gameObject.SetActive(false);
        //解锁
        int levelConfigId = 0;
        // Items 50101 to 50106 each need a level completed before buying. The level rises by 5 per
        // item, from 50101→30105 to 50106→30130. Other ids keep 0 and depend on IsComLevel(0).
        if (config.id == 50101)
        {
            levelConfigId = 30105;

        }
        else if (config.id == 50102)
        {
            levelConfigId = 30110;

        }
        else if (config.id == 50103)
        {
            levelConfigId = 30115;

        }
        else if (config.id == 50104)
        {
            levelConfigId = 30120;

        }
        else if (config.id == 50105)
        {
            levelConfigId = 30125;

        }
        else if (config.id == 50106)
        {
            levelConfigId = 30130;

        }
        LevelDataProxy levelProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        bool isL = levelProxy.IsComLevel(levelConfigId);
        // An uncompleted level shows the item's unlock text, and the line below disables the buy
        // button.
        if (isL == false)
        {
            LabelUnlock.gameObject.SetActive(true);
            LabelUnlock.text = config.Unlockdesc;
        }

        ButtonBuy.isEnabled = isL;

        //购买类型
        UILabel LabelGm = ButtonBuy.transform.FindChild("LabelGM").GetComponent<UILabel>();
        UILabel LabelMf = ButtonBuy.transform.FindChild("LabelMF").GetComponent<UILabel>();
        LabelGm.gameObject.SetActive(true);
        LabelMf.gameObject.SetActive(false);

        // Only item 50101 switches labels. With isBuyhj, LabelMF shows instead of LabelGM,
        // matching the branch in IaddItem that skips the currency check.
        if (config.id == 50101)
        {
            LabelGm.gameObject.SetActive(!GlobalFunctions.GetRoleData().isBuyhj);
            LabelMf.gameObject.SetActive(GlobalFunctions.GetRoleData().isBuyhj);
        }

        Transform ItemSel = _obj.transform.FindChild("ItemSel");
        Transform spriteBg = _obj.transform.FindChild("Sprite_Bg");
        // The closure captures this call's count. A row added with 0 cannot be selected until
        // UpdateItemCount rebinds the click with a new count.
        UIEventListener.Get(spriteBg.gameObject).onClick = (gobj) =>
        {
            if (count > 0)
            {
                ChooseHandler(ItemSel, config.id);
            }
        };
        // Asks the grid to re-lay out its children after a row is added or reshown.
        Grid_List.repositionNow = true;
    }
    //选择或者取消状态
    private void ChooseHandler(Transform ItemSel, int configId)
    {
        // Toggles the selection marker and announces the new state: PUSH_OPEN_ITEM_WJ when
        // selected, NOPUSE_OPEN_ITEM_WJ when cleared.
        ItemSel.gameObject.SetActive(!ItemSel.gameObject.activeSelf);
        if (ItemSel.gameObject.activeSelf)
        {
            GlobalFunctions.SendNotification("PUSH_OPEN_ITEM_WJ", configId);
        }
        else
        {
            GlobalFunctions.SendNotification("NOPUSE_OPEN_ITEM_WJ", configId);
        }
    }
    /// <summary>
    /// 刷新道具数量显示
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void UpdateItemCount(int id, int count)
    {
        // An id that AddItem never registered makes this indexer throw KeyNotFoundException.
        UISprite havespt = dic[id];
        havespt.gameObject.SetActive(count > 0);
        UILabel LabelNum = havespt.transform.FindChild("LabelNum").GetComponent<UILabel>();
        LabelNum.text = count.ToString();
        GameObject _obj;
        if (gdic.TryGetValue(id, out _obj))
        {
            if (id == 50101)
            {
                UIButton ButtonBuy = _obj.transform.FindChild("ButtonBuy").GetComponent<UIButton>();
                UILabel LabelGm = ButtonBuy.transform.FindChild("LabelGM").GetComponent<UILabel>();
                UILabel LabelMf = ButtonBuy.transform.FindChild("LabelMF").GetComponent<UILabel>();
                LabelGm.gameObject.SetActive(!GlobalFunctions.GetRoleData().isBuyhj);
                LabelMf.gameObject.SetActive(GlobalFunctions.GetRoleData().isBuyhj);
            }

            Transform ItemSel = _obj.transform.FindChild("ItemSel");
            Transform spriteBg = _obj.transform.FindChild("Sprite_Bg");
            // Rebinds the background click with the new count, replacing the AddItem closure that
            // held the old one.
            UIEventListener.Get(spriteBg.gameObject).onClick = (gobj) =>
            {
                if (count > 0)
                {
                    ChooseHandler(ItemSel, id);
                }
            };
            // An unselected row is selected and announced even when count is 0. A row that is
            // already selected is left alone and sends nothing.
            if (!ItemSel.gameObject.activeSelf)
            {
                ItemSel.gameObject.SetActive(true);
                GlobalFunctions.SendNotification("PUSH_OPEN_ITEM_WJ", id);
            }
        }
    }
    private void setTaskInfo1(string str, int num)
    {
        Transform _bg = Sp_1.transform;
        // The mission text is a format string. Its {0} receives the goal number wrapped in NGUI
        // colour tags, shown on the label under the matching star sprite.
        _bg.FindChild("Label").GetComponent<UILabel>().text = string.Format(str, "[00ff00]" + num + "[-]");
    }
    private void setTaskInfo2(string str, int num)
    {
        Transform _bg = Sp_2.transform;
        _bg.FindChild("Label").GetComponent<UILabel>().text = string.Format(str, "[00ff00]" + num + "[-]");
    }
    private void setTaskInfo3(string str, int num)
    {
        Transform _bg = Sp_3.transform;
        _bg.FindChild("Label").GetComponent<UILabel>().text = string.Format(str, "[00ff00]" + num + "[-]");
    }
}
