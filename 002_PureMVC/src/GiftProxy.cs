/*
 * Loads two text configs through the shared QueueLoader and keeps each one parsed into a
 * dictionary keyed by int id. Lookups by id return null for unknown ids, and getGiftList returns a
 * new list built from all gift values. GiftOrderData turns its numId string into GiftOrder entries
 * whose index counts from 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PureMVC.Patterns;

public class GiftProxy : Proxy,IConfigProxy
{
	public static string Proxy_Name = "GiftProxy";
	private const string GIFT_CONFIG = "Package_Config";
	private const string GIFT_CONFIG2 = "Priority_Config";

	private Dictionary<int, GiftData> m_GiftDic;//payid是内购码，name是礼包销售编号
	private Dictionary<int, GiftOrderData> m_GIftOrderDic=new Dictionary<int, GiftOrderData>();

	public GiftProxy() : base(Proxy_Name)
	{
		m_GiftDic = new Dictionary<int, GiftData>();
	}

	public void LoadData(Action<bool> LoadComplete)
	{
		Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(GIFT_CONFIG, ResType.ResType_Text,
			OnGiftConfigLoaded));
		Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(GIFT_CONFIG2, ResType.ResType_Text,
			OnGiftConfigLoaded2));
	}

	private void OnGiftConfigLoaded(HResource obj)
	{
		// Replaces the whole dictionary. Until this callback runs, GetData returns null and
		// getGiftList is empty.
		m_GiftDic = ConfigTools.ParseConfig<GiftData>((obj as HText).m_Text);
	}

	private void OnGiftConfigLoaded2(HResource obj)
	{
		m_GIftOrderDic = ConfigTools.ParseConfig<GiftOrderData>((obj as HText).m_Text);
	}

	public GiftData GetData(int id)
	{
		GiftData result = null;
		m_GiftDic.TryGetValue(id, out result);
		return result;
	}

	public List<GiftData> getGiftList()
	{
		return m_GiftDic.Values.ToList();
	}

	public GiftOrderData GetGiftOrderData(int id)
	{
		GiftOrderData data = null;
		m_GIftOrderDic.TryGetValue(id, out data);
		return data;
	}
}

public class GiftData
{
	public int id;//礼包id
	public string name;//礼包销售编号
	public int propId;
	public string icon1;
	public string icon2;
	public string icon3;
	public string icon4;
	public string info;
	public int payid;//内购码
}

public class GiftOrderData : BaseConfig
{
	public int Id;//类型
	public string page;//每页显示的礼包数量
	public string numId;//礼包id
	public string note;//备注
	private List<GiftOrder> list=new List<GiftOrder>();
	public List<GiftOrder> GetGiftOrderList
	{
		get { return list; }
	}

	/// <summary>
	/// Appends to list without clearing it, so each call adds another full set. For example, if
	/// numId yields 5,7,9, the entries are (5,1), (7,2) and (9,3). A null or empty numId adds
	/// nothing.
	/// </summary>
	public void Init()
	{
		if (!string.IsNullOrEmpty(numId))
		{
			var arr = GlobalTools.strToIntArray(numId);
			for (int i = 0; i < arr.Length; i++)
			{
				list.Add(new GiftOrder(){Id = arr[i],index = i+1});
			}
			
		}
	}
}

public class GiftOrder
{
	public int Id;
	public int index;
}
