/*
 * Holds shop configuration and handles shop messages from the server. LoadData queues three text
 * configs whose callbacks parse them into dictionaries. The dictionaries stay null until their
 * callback runs, so lookups need that parsing done first. The S2C handlers read the socket buffer
 * field by field in a fixed order, then send notifications, update the item proxy or open panels.
 */
using System.Collections.Generic;
using System.Linq;

public class ShopProxy : PureMVC.Patterns.Proxy, IConfigProxy
{
    public static string Proxy_Name = "ShopProxy";
    private const string SHOP_CONFIG = "Shop";
    private const string EQUIPMENTSUIT_CONFIG = "EquipmentSuit";
    private const string EQUIPMENTSHOP_CONFIG = "EquipmentShop";
    private Dictionary<int, ShopData> m_ShopDic;
    private Dictionary<int, FashionShopData> m_FashionShopDic;
    private Dictionary<int, FashionSuitData> m_FashionSuitDic;

    public ShopProxy() : base(Proxy_Name)
    {

    }

    public void LoadData(System.Action<bool> LoadComplete)
    {
        // Loading is only queued here; each dictionary is filled by the ParseData callback given
        // to the loader.
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(SHOP_CONFIG, ResType.Text, ParseData));
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(EQUIPMENTSUIT_CONFIG, ResType.Text, ParseData1));
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(EQUIPMENTSHOP_CONFIG, ResType.Text, ParseData2));
    }

    private void ParseData(HResource resource)
    {
        m_ShopDic = ConfigTools.ParseConfig<ShopData>((resource as HText).m_Text);
    }

    private void ParseData1(HResource resource)
    {
        m_FashionSuitDic = ConfigTools.ParseConfig<FashionSuitData>((resource as HText).m_Text);
    }

    private void ParseData2(HResource resource)
    {
        m_FashionShopDic = ConfigTools.ParseConfig<FashionShopData>((resource as HText).m_Text);
    }

    public List<FashionShopData> GetFashionShopByType(int type)
    {
        // Copies all values to a list, then keeps those with a matching type; returns an empty
        // list when none match.
        return m_FashionShopDic.Values.ToList().FindAll(data => data.type == type);
    }


    public void S2CShopBuyOk(UnitySocket.ByteArray bytes)
    {
        // Field order matters: the bought ShopItemIfo comes first, then a short count and that
        // many RoleItemData records, each read from the same buffer in turn.
        ShopItemIfo shopItemIfo = NetTools.ByteArray2Object<ShopItemIfo>(bytes);
        // Uses the same notification name as S2CShopItemList, but the payload is a single
        // ShopItemIfo instead of a list, so observers must handle both.
        GlobalFunctions.SendNotification("REFRESH_SHOPITEM", shopItemIfo);

        short count = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            RoleItemData roleItemData = NetTools.ByteArray2Object<RoleItemData>(bytes);
            GlobalFunctions.GetProxy<ItemProxy>().AddItem(roleItemData);
        }
        GlobalFunctions.SendUpdteUserPro();
    }

    public void S2CShopItemList(UnitySocket.ByteArray bytes)
    {
        List<ShopItemIfo> list = new List<ShopItemIfo>();
        // A short count comes before the entries; a count of zero sends an empty list.
        short count = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            ShopItemIfo info = NetTools.ByteArray2Object<ShopItemIfo>(bytes);
            list.Add(info);
        }
        GlobalFunctions.SendNotification("REFRESH_SHOPITEM", list);
    }

    public void S2CShopBuyRmbItem(UnitySocket.ByteArray bytes)
    {
        int sid = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        // Nothing happens if the shop id or its item config is unknown.
        ShopData data = GetShopData(sid);
        if (data != null)
        {
            ItemData itemData = GlobalFunctions.GetProxy<ItemProxy>().GetData(data.itemId);
            if (itemData != null)
            {
                // Items of type 5 with effect 1 record the gift id, refresh the shop and open the
                // gift award panel; every other item only triggers a user property refresh.
                if (itemData.itemtype == 5 && itemData.itemeff == 1)
                {
                    GlobalFunctions.GetProxy<RoleProxy>().AddGiftId(itemData.id);
                    GlobalFunctions.SendNotification("SHOPUPDATE_ITEM");
                    GlobalFunctions.OpenPanel(WindowID.WindowID_GetGiftAwardPanel, itemData.id, false);
                }
                else
                {
                    GlobalFunctions.SendUpdteUserPro();
                }
            }
        }
    }

    public ShopData GetShopData(int sid)
    {
        ShopData data = null;
        // Returns null for an unknown id, with no log.
        m_ShopDic.TryGetValue(sid, out data);
        return data;
    }

    public FashionShopData GetFashionShopData(int fid)
    {
        FashionShopData data = null;
        m_FashionShopDic.TryGetValue(fid, out data);
        return data;
    }

    public FashionSuitData GetFashionSuitData(int suitId)
    {
        FashionSuitData data = null;
        m_FashionSuitDic.TryGetValue(suitId, out data);
        return data;
    }

    public List<ShopData> GetShopDataByType(int shopType)
    {
        List<ShopData> list = new List<ShopData>();
        // Scans every shop entry; the result is a new list, empty when no entry has that type.
        foreach (ShopData data in m_ShopDic.Values)
        {
            if (data.shopType == shopType)
                list.Add(data);
        }
        return list;
    }
}


public class ShopItemIfo
{
    public int id; //0:无物品  读config_地图副本表
    public short count;//总共可购买次数
}
public class FashionShopData
{
    public int id;
    public int type;
    public int num;
    public int currency;
    public int price;
    public int saleType;
    public int discountPrice;
    public string note;
    public int suitId;
}
public class FashionSuitData
{
    public int id;
    public string name;
    public string Equipment;
    public int skill;
    public int roleLimit;
}
public class ShopData
{
    public int id;
    public int shopType;
    public int itemId;
    public int itemNum;
    public int currency;
    public int price;
    public int buyNum;
    public int saleType;
    public int dicountPrice;
    public string note;
    public int ytype;
    public int payid;
}
