/*
 * Offers one item during a level, either to use from stock or to buy. SetData stores the item
 * config id and level id, looks up the owned stack and shows Use when it holds items, otherwise
 * Buy. Use sends message 3003 with the owned item's id and notifies USE_LEVELITEM. Buy spends the
 * price if affordable, otherwise raises a shortfall prompt. Both paths hide the entry once the
 * item is used.
 */
using UnityEngine;
using UnitySocket;

public class LevelBuyItemComponent : MonoBehaviour {
    public UISprite ItemIcon;

    public UILabel LabelNum;
    public UILabel LabelResNum;

    public UILabel LabelInfo;

    public UISprite ResIcon;

    public UIButton ButtonBuy;

    public UIButton ButtonUse;

    void Start()
    {
        // Handlers read configId and ritemdata at click time, so they act on whatever the latest
        // SetData stored.
        EventDelegate.Add(ButtonBuy.onClick, delegate
        {
            ItemProxy proxy = GlobalFunctions.GetProxy<ItemProxy>();
            ItemData data = proxy.GetData(configId);
            // When affordable, the price is deducted locally as a negative amount, the item is
            // used, the purchase is logged with the level id and the entry is hidden.
            if (GlobalFunctions.CheckEnoughMoney(data.moneytype, data.money))
            {
                GlobalFunctions.ExpendResource(data.moneytype, 0 - data.money);
                GlobalFunctions.SendNotification("USE_LEVELITEM", configId);

                DCItem.buyInLevel(data.id.ToString(), data.name, 1,data.money, data.moneytype == (int)ResEnum.RES_GOLD ? "金币" : "钻石", levelId.ToString(), levelId.ToString());
                gameObject.SetActive(false);
            }else
            {
                // When short on gold, the game pauses and the prompt gets the missing amount, e.g.
                // price 500 with 320 gold gives 180. Its callback deducts the price, uses the
                // item, hides the entry and unpauses.
                if (data.moneytype == (int)ResEnum.RES_GOLD)
                {
                    GlobalFunctions.SetGamePause(true);
                    int num = data.money - GlobalFunctions.GetRoleData().gold;
                    GlobalFunctions.PopResUnenoughTip(data.moneytype, num, delegate
                    {
                        GlobalFunctions.ExpendResource(data.moneytype, 0 - data.money);
                        GlobalFunctions.SendNotification("USE_LEVELITEM", configId);

                        if (gameObject != null)
                        {
                            gameObject.SetActive(false);
                        }
                        GlobalFunctions.SetGamePause(false);
                    },true);
                }
                else
                {
                    // For any other currency the prompt gets amount 0 and no callback, so nothing
                    // is bought.
                    GlobalFunctions.PopResUnenoughTip(data.moneytype, 0, null,false);
                    
                }
            }
        });

        EventDelegate.Add(ButtonUse.onClick, delegate
        {
            if (ritemdata != null)
            {
                ByteArray byteArray = new ByteArray();
                // Sends a short 1 followed by the owned item's id as a long.
                EnCodeMsg.EncodeShort(byteArray, 1);
                EnCodeMsg.EncodeLong(byteArray, ritemdata.id);
                GlobalFunctions.SendByteArrayMsg("3003", byteArray);
                GlobalFunctions.SendNotification("USE_LEVELITEM", configId);

                gameObject.SetActive(false);
            }
        });
    }

    private int configId;

    private RoleItemData ritemdata;

    private int levelId;
    

    public void SetData(int id,int _levelId)
    {
        configId = id;
        levelId = _levelId;
        ItemProxy proxy = GlobalFunctions.GetProxy<ItemProxy>();
        ItemData data = proxy.GetData(configId);
        ritemdata = proxy.GetItemByConfigId(data.id);
        int num = 0;
        // A missing stack and an empty stack are both treated as owning none.
        if (ritemdata == null || ritemdata.count == 0)
        {
            LabelNum.text = "0";
            ButtonUse.gameObject.SetActive(false);
            ButtonBuy.gameObject.SetActive(true);
        }
        else
        {
            
            num = ritemdata.count;
            LabelNum.text = ritemdata.count.ToString();
            ButtonUse.gameObject.SetActive(true);
            ButtonBuy.gameObject.SetActive(false);
        }
        
        ItemIcon.spriteName = data.iconSmall;

        LabelInfo.text = data.strInfo;

        ResIcon.spriteName = EnumHandler.GetDescription(typeof(ResEnum),data.moneytype.ToString());
        LabelResNum.text = string.Format("×{0}",data.money);
    }
}
