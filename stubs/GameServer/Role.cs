// Stand-in for the game's server (not available): one account's role as the server keeps it in memory.
// Every reply is written from these fields, and every request reads and changes them.
using System;
using System.Collections.Generic;

class Card { public int ConfigId, Star, Exp; public short Carried, State = 2; }	// State: 1 unlocked (to be combined), 2 owned
class Item { public long Uid; public int ConfigId, Count; public short Dress, Type; }
class Pass { public int Id, Star, RewType, RewNum; public short Got; }
class Quest { public int Id, Count; public short State; }	// State: 1 running, 2 done, 3 claimed
class Mail { public long Id; public string From, Icon, Note; public short Got, Type; public List<int[]> Rewards = new List<int[]>(); }
class PkLog { public long Id; public string Name; public short Win, Type; public int Other, Self; public bool Claimed; }

class Role
{
	public long Id;
	public string Account, Name = "", Head = "head01";
	public int Gold = 10000, Diamond = 20, RDiamond = 20, Power = 20, HeroId = 90001, Level = 1, Exp, Points, WjPoints, TodayWj;
	public int Clothes, HeadWear, Hand, Foot, GoldTimes, GoldWins, DiaTimes, DiaWins, BuyPower, Mffh, NextStar = 1, Hz, PkType;
	public bool Vip, FirstLogin = true, FreeDrawUsed, VipGot, FriendRewardGot;
	public int SignDays, Refreshes;
	public DateTime Day = DateTime.MinValue, PowerAt = DateTime.UtcNow;
	public Dictionary<int, int> ShopBought = new Dictionary<int, int>();
	public DateTime SignDate = DateTime.MinValue;
	public List<int> Guide = new List<int>(), Gifts = new List<int>(), Photos = new List<int>();
	public Dictionary<int, int> Leaders = new Dictionary<int, int>();		// jobType -> Leader config id
	public SortedDictionary<int, Card> Cards = new SortedDictionary<int, Card>();	// card group -> owned card
	public SortedDictionary<int, Item> Items = new SortedDictionary<int, Item>();	// item config id -> item
	public SortedDictionary<int, Pass> Passes = new SortedDictionary<int, Pass>();
	public SortedDictionary<int, Quest> Quests = new SortedDictionary<int, Quest>();
	public List<Mail> Mails = new List<Mail>();
	public List<PkLog> Pks = new List<PkLog>();
	public HashSet<long> Friends = new HashSet<long>(), Apps = new HashSet<long>(), GiftsFrom = new HashSet<long>(), GivenTo = new HashSet<long>();
	public Role Opponent;

	public int Stars { get { int n = 0; foreach (Pass p in Passes.Values) n += p.Star; return n; } }

	// Resource types as the client's 1004 reads them: 1 gold, 2 diamond, 3 crystals, 4 power.
	public int Res(int type) { return type == 1 ? Gold : type == 2 ? Diamond : type == 3 ? RDiamond : type == 4 ? Power : 0; }
	public void AddRes(int type, int n)
	{
		if (type == 1) Gold += n;
		else if (type == 2) Diamond += n;
		else if (type == 3) RDiamond += n;
		else if (type == 4) Power += n;
	}
	// Takes the price if the role can pay it; type 6 (real money) is never paid here.
	public bool Pay(int type, int n)
	{
		if (n <= 0) return true;
		if (type < 1 || type > 4 || Res(type) < n) return false;
		AddRes(type, -n);
		return true;
	}

	static long lastUid = 1000;
	public Item AddItem(int configId, int count, short type)
	{
		Item it;
		if (!Items.TryGetValue(configId, out it)) Items[configId] = it = new Item { Uid = ++lastUid, ConfigId = configId, Type = type };
		it.Count += count;
		return it;
	}
}
