/*
 * Keeps two sets of item data. Static definitions are parsed from the Props config into
 * m_ItemDataDic, and the role's owned items are read from GetRoleData on every access. Server
 * handlers decode item messages, merge entries into the owned list by configId through AddItem,
 * and send notifications. GetRoleData must return role data before any owned-item call, because
 * itemList reads through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnitySocket;

public class ItemProxy : Proxy,IConfigProxy
{
    public static string Proxy_Name = "ItemProxy";
    public ItemProxy() : base(Proxy_Name)
    {
    }

    private const string ITEM_CONFIG = "Props";

    /// <summary>
    /// ParseData replaces this whole. It is empty until the Props config has loaded, so GetData
    /// returns null before then.
    /// </summary>
    private Dictionary<int, ItemData> m_ItemDataDic = new Dictionary<int, ItemData>();

    /// <summary>
    /// 获得道具、宠物、... 可道具配置，除了角色 data
    /// </summary>
    /// <param name="cardId">道具id</param>
    /// <returns></returns>
    public ItemData GetData(int cardId)
    {
        ItemData result = null;
        m_ItemDataDic.TryGetValue(cardId, out result);
        return result;
    }

    public void LoadData(Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(ITEM_CONFIG, ResType.ResType_Text, ParseData));
    }

    public void ParseData(HResource resource)
    {
        m_ItemDataDic = ConfigTools.ParseConfig<ItemData>((resource as HText).m_Text);
    }

    public RoleItemData GetItemByConfigId(int configid)
    {
        // Returns the first owned item with this configId, or null if there is none.
        return itemList.Find(obj => obj.configId == configid);
    }

    private List<RoleItemData> itemList
    {
        get { return GlobalFunctions.GetRoleData().itemList; }
    }

    public List<ItemData> GetOpenItem()
    {
        // Filters the config definitions, not owned items, and builds a new list on each call.
        return m_ItemDataDic.Values.ToList().FindAll(data => data.itemtype == 1);
    }

    public List<RoleItemData> GetFashionItem()
    {
        return itemList.FindAll(data => data.itemtype == 2);
    }

    public List<int> RoleOpenItemList { get; set; }

    public void AddItem(RoleItemData data)
    {
        // Merges by configId. An existing entry takes the incoming count and isDress outright, so
        // an owned count of 3 with an incoming 5 leaves 5, not 8. Otherwise the incoming object
        // itself is added.
        RoleItemData tmpdata = GetItemByConfigId(data.configId);
        if (tmpdata == null)
        {
            itemList.Add(data);
        }
        else
        {
            tmpdata.count = data.count;
            tmpdata.isDress = data.isDress;
        }
    }

    public void S2citemList(ByteArray bytes)
    {
        // The payload is a short count followed by that many RoleItemData records.
        short count = DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            RoleItemData data = NetTools.ByteArray2Object<RoleItemData>(bytes);
            AddItem(data);
        }
    }

    public void S2cBuyFItem(ByteArray bytes)
    {
        List<int> boughtIds = new List<int>();
        short count = DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            RoleItemData data = NetTools.ByteArray2Object<RoleItemData>(bytes);
            AddItem(data);
            boughtIds.Add(data.configId);
        }
        // The property refresh is requested after every record is merged. FASHION_BUYOK carries
        // the bought config ids.
        GlobalFunctions.SendUpdteUserPro();
        GlobalFunctions.SendNotification("FASHION_BUYOK", boughtIds);
    }

    public void S2cBuyItem(ByteArray bytes)
    {
        //推送信息
        GlobalFunctions.SendUpdteUserPro();
        // Fields follow in this order: long id, int configId, int count. The count is the new
        // total, not a change.
        long id = DeCodeMsg.DecodeLong(bytes);
        int configId = DeCodeMsg.DecodeInt(bytes);
        int num = DeCodeMsg.DecodeInt(bytes);

        RoleItemData item = GetItemByConfigId(configId);
        if (item == null)
        {
            item = new RoleItemData();
            item.id = id;
            item.isDress = 0;
            item.configId = configId;
            item.count = num;
            // A new item is kept only when its config exists. The notification below still reports
            // its id and count either way.
            ItemData itemdata = GetData(item.configId);
            if (itemdata != null)
            {
                item.itemtype = (short)itemdata.itemtype;
                itemList.Add(item);
            }
        }
        else item.count = num;

        if (item.configId == 50101)
        {
            GlobalFunctions.GetRoleData().isBuyhj = false;
        }
        // Sends configId and the item's count as a two-element array.
        GlobalFunctions.SendNotification("UPDATE_ITEM_COUNT",new object[] { item.configId, item.count });
    }

    public void S2cUseItem(ByteArray bytes)
    {
        short count = DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            long id = DeCodeMsg.DecodeLong(bytes);
            short itemType = DeCodeMsg.DecodeShort(bytes);
            int configId = DeCodeMsg.DecodeInt(bytes);

            RoleItemData item = GetItemByConfigId(configId);
            if (item == null)
            {
                // The count field is present only for types at or above TYPE_PROP. It must still
                // be read for an unknown item so that later entries stay aligned.
                if (itemType >= (int)UseItemType.TYPE_PROP)
                {
                    DeCodeMsg.DecodeInt(bytes);
                }
                continue;
            }

            //道具数量减少
            if (itemType >= (int)UseItemType.TYPE_PROP)
            {
                int num = DeCodeMsg.DecodeInt(bytes);
                item.count = num;
            }

            else
            {
            }
        }

    }

}


[Serializable]
public class ItemData : BaseConfig
{
    public int id;
    public string name;
    public int itemtype; //物品类型
    public int itemeff;  //功能效果
    public int itemeffc; //效果参数
    public int uselimit; //每用限定
    public string strInfo; //物品说明
    public int pilecount; //可堆叠数目
    public string iconSmall;
    public string iconBig;
    public string resstr;
    public int moneytype;
    public int money;
    public string note;

    public float[,] GoodsTeam { get; set; }

    public string goodsTeam;
    public int equipmentSuit;
    public string Unlockdesc;

    public void Init()
    {
        // GoodsTeam stays null when goodsTeam is null or empty; otherwise StringToArray splits it
        // on ';' and ','.
        if (!string.IsNullOrEmpty(goodsTeam))
        {
            GoodsTeam = GlobalTools.StringToArray(goodsTeam, ';', ',');
        }
    }
}
