/*
 * Displays one item slot in a pre-match preparation list. SetData records the config id and owned
 * count, works out errorId, and enables buying only once a prerequisite level is complete. errorId
 * is 7006 when the count has reached pilecount, otherwise a gold or diamond shortage code, or 0.
 * Buying sends message 3005 with the config id and the int 1, either directly or from the shortage
 * prompt's callback. Clicking the background toggles the selection mark for owned items and sends
 * PUSH_OPEN_ITEM or UNPUSH_OPEN_ITEM; UpdateItemCount reruns that toggle.
 */
using UnityEngine;
using UnitySocket;

public class StageBuyItemComponent : MonoBehaviour
{

    public UISprite ItemIcon;

    public UILabel LabelNum;
    public UILabel LabelResNum;

    public UILabel LabelInfo;

    public UIButton ButtonBuy;

    public Transform SpriteCount;

    public UISprite ResIcon;

    public UILabel LabelUnlock;

    public Transform ItemSel;

    public Transform SpriteBg;
    void Start()
    {
        EventDelegate.Add(ButtonBuy.onClick, delegate
        {
            ItemProxy itemProxy = GlobalFunctions.GetProxy<ItemProxy>();
            ItemData itemData = itemProxy.GetData(configId);
            ByteArray byteArray = new ByteArray();
            EnCodeMsg.EncodeInt(byteArray, configId);
            EnCodeMsg.EncodeInt(byteArray, 1);
            // Any non-zero errorId, the pilecount one included, goes through the shortage prompt
            // with the missing amount. For example, a diamond price of 300 with 120 diamonds gives
            // 180, and the purchase is sent only from the callback.
            if(errorId!=0)
            {
                int num = 0;
                if(itemData.moneytype == (int)ResEnum.RES_GOLD)
                {
                    num = itemData.money - GlobalFunctions.GetRoleData().gold;
                }else
                {
                    num = itemData.money - GlobalFunctions.GetRoleData().diamond;
                }
                GlobalFunctions.PopResUnenoughTip(itemData.moneytype, num, delegate
                {
                    DCItem.buyInLevel(configId.ToString(), itemData.name, 1, itemData.money, itemData.moneytype == (int)ResEnum.RES_GOLD ? "金币" : "钻石", "竞技准备界面", 39501.ToString());
                    GlobalFunctions.SendByteArrayMsg("3005", byteArray);
                }, true);
            }else
            {
                GlobalFunctions.SendByteArrayMsg("3005", byteArray);
                DCItem.buyInLevel(configId.ToString(), itemData.name, 1, itemData.money, itemData.moneytype == (int)ResEnum.RES_GOLD ? "金币" : "钻石", "竞技准备界面", 39501.ToString());
            }
            
        });
        // Clicks on the background, not the whole slot, drive selection.
        UIEventListener.Get(SpriteBg.gameObject).onClick = ChooseHandler;
    }

    private int configId;

    private int errorId;

    /// <summary>
    /// ChooseHandler ignores clicks while this is 0 or less.
    /// </summary>
    private int hasCount;

    void ChooseHandler(GameObject go)
    {
        if (hasCount > 0)
        {
            // Flips the mark first, then sends the notification matching its new state.
            ItemSel.gameObject.SetActive(!ItemSel.gameObject.activeSelf);
            if (ItemSel.gameObject.activeSelf)
            {
                GlobalFunctions.SendNotification("PUSH_OPEN_ITEM", configId);
            }
            else
            {
                GlobalFunctions.SendNotification("UNPUSH_OPEN_ITEM", configId);
            }
        }
    }

    public void SetData(ItemData itemData)
    {
        configId = itemData.id;
        ItemProxy proxy = GlobalFunctions.GetProxy<ItemProxy>();
        RoleItemData ritemdata = proxy.GetItemByConfigId(itemData.id);
        if (ritemdata == null)
        {
            SpriteCount.gameObject.SetActive(false);
        }else
        {
            hasCount = ritemdata.count;
            SpriteCount.gameObject.SetActive(ritemdata.count > 0);
            LabelNum.text = ritemdata.count.ToString();
        }
        errorId = 0;
        // Reaching the stack limit takes priority over the money checks.
        if(hasCount >= itemData.pilecount)
        {
            errorId = 7006;
        }else if (itemData.moneytype == (int)ResEnum.RES_GOLD)
        {
            errorId = GlobalFunctions.GetRoleData().gold >= itemData.money ? 0: (int)ErrorCode.GOLD;
        }else
        {
            errorId = GlobalFunctions.GetRoleData().diamond >= itemData.money ? 0 : (int)ErrorCode.JEWEL;
        }
        ItemIcon.spriteName = itemData.iconSmall;
        
        LabelInfo.text = itemData.strInfo;
        ResIcon.spriteName = EnumHandler.GetDescription(typeof(ResEnum),itemData.moneytype.ToString());
        LabelResNum.text = string.Format("×{0}", itemData.money);
        LabelUnlock.gameObject.SetActive(false);

        int idbefore = 0;
        // Six item ids each map to a level that must be complete before buying; any other id
        // leaves 0, which is passed to IsComLevel as is.
        if (itemData.id == 50101)
        {
            idbefore = 30105;
        }
        else if (itemData.id == 50102)
        {
            idbefore = 30110;
        }
        else if (itemData.id == 50103)
        {
            idbefore = 30115;
        }
        else if (itemData.id == 50104)
        {
            idbefore = 30120;
        }
        else if (itemData.id == 50105)
        {
            idbefore = 30125;
        }else if(itemData.id == 50106)
        {
            idbefore = 30130;
        }

        LevelDataProxy dataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();

        bool isUnlock = dataProxy.IsComLevel(idbefore);
        if(!isUnlock)
        {
            LabelUnlock.gameObject.SetActive(true);
            LabelUnlock.text = itemData.Unlockdesc;
        }

        
        // Only the prerequisite level gates the button; errorId affects the buy path, not whether
        // it is enabled.
        ButtonBuy.isEnabled = isUnlock;
    }

    public void UpdateItemCount(int count)
    {
        SpriteCount.gameObject.SetActive(count > 0);
        LabelNum.text = count.ToString();
        hasCount = count;
        // Passing null runs the same toggle as a background click, so with a positive count the
        // mark flips and the matching notification is sent; with 0 nothing changes.
        ChooseHandler(null);
    }
}
