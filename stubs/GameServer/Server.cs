// Stand-in for the game's server (not available): decodes each request, changes the sender's role and
// writes the one reply the client waits for. The reply id is the request id + 1; an error is message 900
// with a tip id; an id without a layout gets a bare reply.
using System;
using System.Collections.Generic;
using System.Linq;

class Server
{
	const int TipGold = 7001, TipDiamond = 7002, TipPower = 7003, TipFull = 7006, TipClaimed = 7052, TipNoService = 7046;
	readonly Tables t;
	readonly Dictionary<string, Role> accounts = new Dictionary<string, Role>();
	readonly Dictionary<long, Role> roles = new Dictionary<long, Role>();
	readonly Random rnd = new Random();
	long lastId = 10000;

	public Server(Tables tables) { t = tables; }

	class Fail : Exception { public int Tip; public Fail(int tip) { Tip = tip; } }
	static void Need(bool ok, int tip) { if (!ok) throw new Fail(tip); }

	// Parses the header, finds the role and answers; role is set for the log.
	public Reply Handle(byte[] body, out long roleId)
	{
		roleId = 0;
		if (body.Length < 2) return new Reply(0);
		Req q = new Req(body, 0);
		short id = q.I16();
		Role r = null;
		if (id != 1001)
		{
			// The client sends its role id only once it has one (> 0).
			if (q.Left >= 8)
			{
				long rid = new Req(body, 2).I64();
				if (roles.TryGetValue(rid, out r)) q.I64();
			}
			if (r == null) return new Reply(2900);	// not logged in: the client shows tip 7009 and the login panel
			roleId = r.Id;
			NewDay(r);
		}
		if (r != null) Regen(r);
		try
		{
			return Answer(id, q, r, ref roleId);
		}
		catch (Fail f)
		{
			return new Reply(900).Add(f.Tip);
		}
		catch (IndexOutOfRangeException)
		{
			return new Reply(900).Add(TipNoService);
		}
	}

	Reply Answer(short id, Req q, Role r, ref long roleId)
	{
		Reply o = new Reply(id + 1);
		switch (id)
		{
			// ---- account, role, levels ----
			case 1001:
			{
				string account = q.Str();
				q.Str();
				if (!accounts.TryGetValue(account, out r)) accounts[account] = r = NewRole(account);
				roleId = r.Id;
				NewDay(r);
				Regen(r);
				o.Add(r.Id, r.Head, r.Gold, r.Diamond, r.RDiamond, r.Power, CarriedCard(r, 2), CarriedCard(r, 4), CarriedCard(r, 3), PowerTime(r), r.HeroId, r.Level,
					r.Name, r.Exp, r.Points, r.WjPoints, r.Clothes, r.HeadWear, r.Hand, r.Foot, r.GoldTimes, r.GoldWins, r.DiaTimes, r.DiaWins,
					r.Vip, r.FirstLogin, SignDue(r), !r.FreeDrawUsed, false, false, false, r.Guide.Count);
				foreach (int g in r.Guide) o.Add(g);
				o.Add(r.BuyPower, r.Gifts.Count);
				foreach (int g in r.Gifts) o.Add(g);
				return o.Add(r.Mffh);
			}
			case 1003: case 1023:
				if (id == 1023)
				{
					int d = q.I32();
					Need(r.Pay(2, d), TipDiamond);
					r.Gold += d * t.Public(33, 100);
				}
				o.Add(4);
				for (int i = 1; i <= 4; i++) o.Add(i, r.Res(i));
				return o;
			case 1005:
				o.Add(r.Passes.Count);
				foreach (Pass p in r.Passes.Values) WritePass(o, p);
				return o;
			case 1007:
			{
				int level = q.I32();
				Dictionary<string, string> row = t.Row("Level_Config", level);
				if (row == null || Tables.I(row, "levelType") == 1 && !r.Passes.ContainsKey(level)) return o.Add(level, 1);
				Need(r.Pay(4, Tables.I(row, "costSp")), TipPower);
				return o.Add(level, 0);
			}
			case 1009:
			{
				int level = q.I32(), reward = q.I32();
				short stars = q.I16();
				int score = q.I32();
				short n = q.I16();
				for (int i = 0; i < n; i++) Progress(r, q.I16(), q.I32());
				r.Gold += reward;
				Dictionary<string, string> row = t.Row("Level_Config", level);
				List<Pass> changed = new List<Pass>();
				if (Tables.I(row, "levelType") == 1)
				{
					Pass p;
					if (!r.Passes.TryGetValue(level, out p)) r.Passes[level] = p = new Pass { Id = level };
					if (stars > 0 && p.Star == 0 && Tables.I(row, "fixRewardType") > 0)
					{
						p.RewType = Tables.I(row, "fixRewardType");
						p.RewNum = Tables.I(row, "fixRewardNum");
					}
					if (stars > p.Star) p.Star = stars;
					changed.Add(p);
					int next = Tables.I(row, "nextLevel");
					if (p.Star > 0 && next > 0 && t.Row("Level_Config", next) != null && !r.Passes.ContainsKey(next))
						changed.Add(r.Passes[next] = new Pass { Id = next });
				}
				else if (Tables.I(row, "levelType") == 2)
				{
					r.WjPoints += score;
					r.TodayWj += score;
				}
				if (score > r.Points) r.Points = score;
				o.Add(changed.Count);
				foreach (Pass p in changed) WritePass(o, p);
				return o;
			}
			case 1011:
				return o.Add(PowerTime(r));
			case 1013: case 1021:
				o.Add(r.Leaders.Count);
				foreach (int job in r.Leaders.Keys) WriteLeader(o, r, r.Leaders[job]);
				return o;
			case 1015:
			{
				int job = q.I16(), cur;
				Need(r.Leaders.TryGetValue(job, out cur), TipNoService);
				Dictionary<string, string> now = t.Row("Leader", cur);
				Dictionary<string, string> next = t["Leader"].Find(x => Tables.I(x, "jobType") == job && Tables.I(x, "Lv") == Tables.I(now, "Lv") + 1);
				Need(next != null && Tables.I(next, "Lv") <= t.Public(31, 99), TipFull);
				Need(r.Pay(Tables.I(now, "moneytype"), Tables.I(now, "moneynum")), Tables.I(now, "moneytype") == 2 ? TipDiamond : TipGold);	// the price the client shows at this level
				int nid = Tables.I(next, "Id");
				if (r.HeroId == cur) r.HeroId = nid;
				r.Leaders[job] = nid;
				WriteLeader(o, r, nid);
				return o;
			}
			case 1017:
			{
				int job = q.I16();
				Dictionary<string, string> first = t["Leader"].Find(x => Tables.I(x, "jobType") == job && Tables.I(x, "Lv") == 1);
				Need(first != null && !r.Leaders.ContainsKey(job), TipFull);
				Need(r.Pay(2, t.Public(32, 100)), TipDiamond);
				r.Leaders[job] = Tables.I(first, "Id");
				WriteLeader(o, r, r.Leaders[job]);
				return o;
			}
			case 1019:
			{
				int job = q.I16(), cid;
				Need(r.Leaders.TryGetValue(job, out cid), TipNoService);
				r.HeroId = cid;
				r.Head = "head0" + job;
				WriteLeader(o, r, cid);
				return o;
			}
			case 1025:
			{
				int level = q.I32();
				Pass p;
				Need(r.Passes.TryGetValue(level, out p) && p.RewType > 0 && p.Got == 0, TipClaimed);
				p.Got = 1;
				Card c = Grant(r, p.RewType, p.RewNum);
				o.Add(level, p.RewType, p.RewNum);
				if (c != null) CardBlock(o, c);
				p.RewType = p.RewNum = 0;
				return o;
			}
			case 1029:
				Need(r.Vip && !r.VipGot, TipClaimed);
				r.VipGot = true;
				foreach (int[] e in Pairs(Tables.S(t.Row("Props", t.Public(72, 60010)), "goodsTeam"))) Grant(r, e[0], e[1]);	// the daily gift's contents
				return o.Add(0);
			case 1031:
				return o.Add(r.Vip && !r.VipGot ? 1 : 0);	// the VIP panel's claim switch: 1 while today's reward waits
			case 1033:
			{
				List<object[]> list = new List<object[]>();
				foreach (long f in r.Friends)
				{
					Role x = roles[f];
					foreach (Pass p in x.Passes.Values)
						if (p.Star > 0) list.Add(new object[] { p.Id, p.Star, x.Name, x.Head });
				}
				o.Add(list.Count);
				foreach (object[] e in list) o.Add(e);
				return o;
			}
			case 1035:
			{
				int n = q.U8();
				for (int i = 0; i < n; i++)
				{
					int g = q.I32();
					if (!r.Guide.Contains(g)) r.Guide.Add(g);
				}
				return o;
			}
			case 1037:
				return o.Add(r.NextStar);
			case 1039:
			{
				int sid = q.I32();
				Dictionary<string, string> row = t.Row("Stars", sid);
				Need(row != null && sid == r.NextStar && r.Stars >= Tables.I(row, "num"), TipClaimed);
				r.NextStar = Tables.I(row, "nextId");
				List<int[]> res = Pairs(Tables.S(row, "reward"));
				o.Add(r.NextStar, res.Count);
				foreach (int[] e in res)
				{
					Grant(r, e[0], e[1]);
					o.Add(e[0], e[1]);
				}
				Card c = Tables.I(row, "card") > 0 ? Grant(r, Tables.I(row, "card"), 1) : null;
				o.Add(c != null ? 1 : 0);
				if (c != null) CardBlock(o, c);
				return o;
			}
			case 1041:
				return o.Add(5, 1, SignDue(r), 2, !r.FreeDrawUsed, 3, r.Mails.Any(m => m.Got == 0), 5, TaskDone(r, 4), 8, TaskDone(r, 5));
			case 1043:
				r.Name = q.Str();
				return o.Add(r.Name);
			case 1045:
			{
				int type = q.I16();
				r.AddRes(type, q.I32());
				return o;
			}
			case 1049:
				r.FirstLogin = false;
				return o;
			case 1053:
				o.Add(r.Photos.Count);
				foreach (int p in r.Photos) o.Add(p);
				return o;
			case 1055:
				r.Mffh = q.I32();
				return o;
			case 1027: case 1047: case 1051: case 3015:
				throw new Fail(TipNoService);	// these confirm a payment, and no payment is on record here

			// ---- cards ----
			case 2001: case 2017:
				o.Add(r.Cards.Count);
				foreach (Card c in r.Cards.Values) WriteCard(o, c, true);
				return o;
			case 2003:
			{
				int type = q.I16();
				Dictionary<string, string> row = t["Drawone"].Find(x => Tables.I(x, "lotterytype") == type);
				Need(row != null, TipNoService);
				bool free = !r.FreeDrawUsed;	// the first draw, of any kind: the client skips its price check while isFck holds
				int money = Tables.I(row, "moneytype");
				if (!free) Need(r.Pay(money, Tables.I(row, "moneynum")), money == 2 ? TipDiamond : TipGold);
				r.FreeDrawUsed = true;
				int quality = Pick(new[] { 1, 2, 3 }.Select(i => new[] { Tables.I(row, "lottgroup" + i), Tables.I(row, "lottgroupprob" + i) }).ToList());
				List<Dictionary<string, string>> firsts = t["Card"].FindAll(x => Tables.I(x, "star") == 1);
				List<Dictionary<string, string>> pool = firsts.FindAll(x => Tables.I(x, "quality") == quality);
				if (pool.Count == 0) pool = firsts;
				Need(pool.Count > 0, TipNoService);
				Card got = Grant(r, Tables.I(pool[rnd.Next(pool.Count)], "id"), 1);
				o.Add(1);
				WriteCard(o, got, true);
				return o;
			}
			case 2005:
			{
				int cid = q.I32();
				short carry = q.I16();
				Card c = Owned(r, cid);
				int type = Tables.I(t.Row("Card", c.ConfigId), "type");
				if (carry > 0)
					foreach (Card x in r.Cards.Values) if (Tables.I(t.Row("Card", x.ConfigId), "type") == type) x.Carried = 0;
				c.Carried = (short)(carry > 0 ? 1 : 0);
				WriteCard(o, c, true);
				return o;
			}
			case 2009:
			{
				q.I16();
				int cid = q.I32();
				Dictionary<string, string> row = t.Row("Card", cid);
				Need(row != null && Tables.I(row, "unlockType") > 0 && !r.Cards.ContainsKey(Tables.I(row, "groupId")), TipFull);
				Need(r.Pay(2, t.Public(21, 50)), TipDiamond);
				Card c = r.Cards[Tables.I(row, "groupId")] = new Card { ConfigId = cid, Star = Tables.I(row, "star"), State = 1 };
				o.Add(Tables.I(row, "groupId"), 1);
				WriteCard(o, c, true);
				return o;
			}
			case 2011:
			{
				int cid = q.I32();
				int group = cid / 100;
				Dictionary<string, string> rule = t.Row("Synthetise_Config", group);
				List<Card> used = new List<Card>();
				for (int i = 1; rule != null && rule.ContainsKey("materialGroup" + i); i++)
				{
					Card m;
					int mg = Tables.I(rule, "materialGroup" + i);
					if (mg > 0) { Need(r.Cards.TryGetValue(mg, out m) && m.State == 2 && m.Star >= 5, TipNoService); used.Add(m); }
				}
				// The target must have been unlocked (2009, 2015); the three materials are used up.
				Card c = null;
				Need(rule != null && r.Cards.TryGetValue(group, out c) && c.State == 1, TipFull);
				foreach (Card m in used) r.Cards.Remove(Tables.I(t.Row("Card", m.ConfigId), "groupId"));
				c.State = 2;
				o.Add(used.Count + 1);
				WriteCard(o, c, true);
				foreach (Card m in used) WriteCard(o, m, false);
				return o;
			}
			case 2013:
			{
				Card c = Owned(r, q.I32());
				short index = q.I16();
				List<Card> eaten = new List<Card>();
				if (q.Left == 2)
				{
					// CardLevelUpInfo: type 2 (the combine panel's top-up) goes to five stars for the Rising rows from the
					// card's star to five, as that panel adds them up; otherwise one star up for the row of its star.
					bool toFive = q.I16() == 2;
					int top = toFive ? 5 : c.Star + 1, gold = 0;
					Need(c.Star < 5 && t.Row("Card", Group(c) * 100 + top) != null, TipFull);
					for (int s = c.Star; s <= (toFive ? 5 : c.Star); s++) gold += Tables.I(Rising(c, s), "GoldNeed");
					Need(r.Pay(1, gold), TipGold);
					SetStar(c, top);
					c.Exp = 0;
				}
				else
				{
					// CardEatLevelUpInfo: each listed id feeds one star of that card to this one; a card with no star left is gone.
					foreach (string s in q.Str().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						Card m = Owned(r, int.Parse(s.Trim()));
						Need(m != c && m.Star > 0, TipNoService);
						c.Exp += t.Public(10 + Tables.I(t.Row("Card", m.ConfigId), "quality"), 10);
						SetStar(m, m.Star - 1);
						if (!eaten.Contains(m)) eaten.Add(m);
					}
					foreach (Card m in eaten) if (m.Star == 0) r.Cards.Remove(Group(m));
					for (Dictionary<string, string> rise = Rising(c, c.Star); rise != null && c.Star < 5 && c.Exp >= Tables.I(rise, "ExpNeed"); rise = Rising(c, c.Star))
					{
						c.Exp -= Tables.I(rise, "ExpNeed");
						SetStar(c, c.Star + 1);
					}
				}
				o.Add(index, eaten.Count + 1);
				WriteCard(o, c, true);
				foreach (Card m in eaten) WriteCard(o, m, m.Star > 0);
				return o;
			}
			case 2015:
			{
				// Cards whose unlock condition (Unlock_Config type 1: three album photos) the role now meets are unlocked.
				List<Card> got = new List<Card>();
				foreach (Dictionary<string, string> u in t["Unlock_Config"])
				{
					int group = Tables.I(u, "id");
					if (Tables.I(u, "type") != 1 || Tables.I(t.Row("Card", group * 100 + 1), "unlockType") != 1 || r.Cards.ContainsKey(group)
						|| !new[] { "param1", "param2", "param3" }.All(k => r.Photos.Contains(Tables.I(u, k)))) continue;
					got.Add(r.Cards[group] = new Card { ConfigId = group * 100 + 1, Star = 1, State = 1 });
				}
				o.Add(got.Count);
				foreach (Card c in got) WriteCard(o, c, true);
				return o;
			}
			case 2700:
			{
				// GM "type,value": type 5 gives the card of that config id (answered by the card push, 2800); other types
				// add to a resource (answered by the resource list, 1004).
				string[] parts = q.Str().Split(',');
				Need(parts.Length == 2, TipNoService);
				int type = int.Parse(parts[0]), value = int.Parse(parts[1]);
				if (type == 5)
				{
					Need(t.Row("Card", value) != null, TipNoService);
					Reply push = new Reply(2800);
					CardBlock(push, Grant(r, value, 1));
					return push;
				}
				r.AddRes(type, value);
				Reply res = new Reply(1004).Add(4);
				for (int i = 1; i <= 4; i++) res.Add(i, r.Res(i));
				return res;
			}

			// ---- items and shop ----
			case 3001:
				o.Add(r.Items.Count);
				foreach (Item it in r.Items.Values) o.Add(it.Uid, it.ConfigId, it.Count, it.Dress, it.Type);
				return o;
			case 3003:
			{
				int n = q.I16();
				List<Item> used = new List<Item>();
				for (int i = 0; i < n; i++)
				{
					long uid = q.I64();
					Item it = r.Items.Values.FirstOrDefault(x => x.Uid == uid);
					if (it == null || it.Count <= 0) continue;
					it.Count--;
					used.Add(it);
				}
				o.Add(used.Count);
				foreach (Item it in used)
				{
					o.Add(it.Uid, it.Type, it.ConfigId);
					if (it.Type >= 1) o.Add(it.Count);
				}
				return o;
			}
			case 3005:
			{
				int cid = q.I32(), n = q.I32();
				Dictionary<string, string> row = t.Row("Props", cid);
				Need(row != null && n > 0, TipNoService);
				Item have;
				int pile = Tables.I(row, "pilecount");
				Need(pile <= 0 || (r.Items.TryGetValue(cid, out have) ? have.Count : 0) + n <= pile, TipFull);
				int money = Tables.I(row, "moneytype");
				Need(r.Pay(money, Tables.I(row, "money") * n), money == 2 ? TipDiamond : TipGold);
				Item it = r.AddItem(cid, n, (short)Tables.I(row, "itemtype"));
				return o.Add(it.Uid, it.ConfigId, it.Count);
			}
			case 3009:
			{
				int sid = q.I32();
				Dictionary<string, string> row = t.Row("Shop", sid);
				Need(row != null, TipNoService);
				int cur = Tables.I(row, "currency"), limit = Tables.I(row, "buyNum"), bought;
				r.ShopBought.TryGetValue(sid, out bought);
				Need(limit <= 0 || bought < limit, TipFull);
				Need(r.Pay(cur, Tables.I(row, Tables.I(row, "saleType") == 1 ? "dicountPrice" : "price")), cur == 2 ? TipDiamond : cur == 1 ? TipGold : TipNoService);
				r.ShopBought[sid] = ++bought;
				Grant(r, Tables.I(row, "itemId"), Math.Max(1, Tables.I(row, "itemNum")));
				Item it;
				bool asItem = r.Items.TryGetValue(Tables.I(row, "itemId"), out it);
				o.Add(sid, limit <= 0 ? 0 : limit - bought, asItem ? 1 : 0);
				if (asItem) o.Add(it.Uid, it.ConfigId, it.Count, it.Dress, it.Type);
				return o;
			}
			case 3007:
			{
				List<Dictionary<string, string>> rows = t["Shop"];
				o.Add(rows.Count);
				foreach (Dictionary<string, string> row in rows)
				{
					int sid = Tables.I(row, "id"), limit = Tables.I(row, "buyNum"), bought;
					r.ShopBought.TryGetValue(sid, out bought);
					o.Add(sid, limit <= 0 ? 0 : limit - bought);
				}
				return o;
			}
			case 3011:
			{
				int n = q.I16();
				List<Item> bought = new List<Item>();
				for (int i = 0; i < n; i++)
				{
					Dictionary<string, string> row = t.Row("EquipmentShop", q.I32());
					q.I32();
					Need(row != null, TipNoService);
					int cur = Tables.I(row, "currency");
					Need(r.Pay(cur, Tables.I(row, Tables.I(row, "saleType") == 1 ? "discountPrice" : "price")), cur == 2 ? TipDiamond : TipGold);
					bought.Add(r.AddItem(Tables.I(row, "id"), 1, 2));
				}
				o.Add(bought.Count);
				foreach (Item it in bought) o.Add(it.Uid, it.ConfigId, it.Count, it.Dress, it.Type);
				return o;
			}
			case 3013:
				r.Clothes = q.I32();
				r.HeadWear = q.I32();
				r.Hand = q.I32();
				r.Foot = q.I32();
				foreach (Item it in r.Items.Values) it.Dress = (short)(new[] { r.Clothes, r.HeadWear, r.Hand, r.Foot }.Contains(it.ConfigId) ? 1 : 0);
				return o;

			// ---- rank, tasks, mail ----
			case 4001:
			{
				short type = q.I16();
				List<Role> list = roles.Values.OrderByDescending(x => RankPoint(x, type)).ToList();
				o.Add(type, list.Count);
				WriteRank(o, r, RankPoint(r, type), list.IndexOf(r) + 1);
				for (int i = 0; i < list.Count; i++) WriteRank(o, list[i], RankPoint(list[i], type), i + 1);
				return o;
			}
			case 4003:
				return o.Add(r.WjPoints, r.TodayWj, roles.Values.Count(x => x.WjPoints > r.WjPoints) + 1);
			case 4005:
			{
				short type = q.I16();
				List<Role> list = roles.Values.OrderByDescending(x => type == 2 ? x.TodayWj : x.WjPoints).ToList();
				WriteRank(o, r, type == 2 ? r.TodayWj : r.WjPoints, list.IndexOf(r) + 1);
				o.Add(list.Count);
				for (int i = 0; i < list.Count; i++) WriteRank(o, list[i], type == 2 ? list[i].TodayWj : list[i].WjPoints, i + 1);
				return o;
			}
			case 5001: case 5005: case 5007:
			{
				int type = id == 5001 ? q.I16() : id == 5005 ? 5 : 4;
				if (id == 5005)
				{
					// A refresh (a few a day) gives the claimed daily tasks anew.
					Need(r.Refreshes < DailyRefreshes, TipFull);
					r.Refreshes++;
					foreach (Quest x in r.Quests.Values)
						if (x.State == 3 && Tables.I(t.Row("Task_Config", x.Id), "type") == 5) { x.State = 1; x.Count = 0; }
				}
				List<Quest> list = r.Quests.Values.Where(x => Tables.I(t.Row("Task_Config", x.Id), "type") == type).ToList();
				if (id == 5001) o.Add(type, DailyRefreshes - r.Refreshes, r.Level, r.Exp);
				if (id == 5005) o.Add(DailyRefreshes - r.Refreshes);
				o.Add(list.Count);
				foreach (Quest x in list) o.Add(x.Id, x.State, x.Count);
				return o;
			}
			case 5003:
			{
				int qid = q.I32();
				Quest x;
				Need(r.Quests.TryGetValue(qid, out x) && x.State == 2, TipClaimed);
				x.State = 3;
				foreach (int[] e in Pairs(Tables.S(t.Row("Task_Config", qid), "rewardType"))) Grant(r, e[0], e[1]);
				int type = Tables.I(t.Row("Task_Config", qid), "type");
				// A main-line claim answers all main-line tasks: the client shows them again.
				List<Quest> list = type == 4 ? r.Quests.Values.Where(y => Tables.I(t.Row("Task_Config", y.Id), "type") == 4).ToList() : new List<Quest> { x };
				o.Add(type, qid, r.Level, r.Exp, list.Count);
				foreach (Quest y in list) o.Add(y.Id, y.State, y.Count);
				return o;
			}
			case 6001:
			{
				int type = q.I16();
				List<Mail> list = r.Mails.FindAll(m => m.Got == 0 && m.Type == type);
				o.Add(list.Count);
				foreach (Mail m in list) WriteMail(o, m);
				return o;
			}
			case 6003:
			{
				short how = q.I16();
				List<Mail> list;
				if (how == 1) { long mid = q.I64(); list = r.Mails.FindAll(m => m.Got == 0 && m.Id == mid); }
				else { short type = (short)(q.I16() + 1); list = r.Mails.FindAll(m => m.Got == 0 && m.Type == type); }	// the tab: 1 system mail (2), 2 friends' (3)
				o.Add(list.Count);
				foreach (Mail m in list)
				{
					m.Got = 1;
					foreach (int[] e in m.Rewards) Grant(r, e[0], e[1]);
					WriteMail(o, m);
				}
				return o;
			}
			case 6005:
			{
				List<IGrouping<short, Mail>> groups = r.Mails.Where(m => m.Got == 0).GroupBy(m => m.Type).ToList();
				o.Add(groups.Count);
				foreach (IGrouping<short, Mail> g in groups) o.Add(g.Key, g.Count());
				return o;
			}

			// ---- friends ----
			case 7001: case 7013:
			{
				if (id == 7013)
				{
					short how = q.I16(), n = q.I16();
					for (int i = 0; i < n; i++)
					{
						Role f;
						if (!roles.TryGetValue(q.I64(), out f) || !r.Friends.Contains(f.Id)) continue;
						if (how == 1 && r.GiftsFrom.Remove(f.Id)) r.Power++;
						if (how == 2 && r.GivenTo.Add(f.Id)) f.GiftsFrom.Add(r.Id);
					}
				}
				o.Add(r.GiftsFrom.Count > 0, r.Friends.Count);
				int k = 0;
				foreach (long f in r.Friends)
				{
					Role x = roles[f];
					o.Add(x.Id, x.Name, x.Head, x.Stars, x.Points, r.GiftsFrom.Contains(f), !r.GivenTo.Contains(f), k++, x.Level);	// power to collect, may give today
				}
				return o;
			}
			case 7003:
			{
				List<Role> list = roles.Values.Where(x => x != r && !r.Friends.Contains(x.Id)).Take(10).ToList();
				o.Add(list.Count);
				foreach (Role x in list) o.Add(x.Id, x.Name, x.Head, x.Stars, x.Level, x.Points);
				return o;
			}
			case 7005:
			{
				short how = q.I16(), n = q.I16();
				List<long> done = new List<long>();
				for (int i = 0; i < n; i++)
				{
					long fid = q.I64();
					Role f;
					if (!r.Apps.Remove(fid) || !roles.TryGetValue(fid, out f)) continue;
					if (how == 1) { r.Friends.Add(fid); f.Friends.Add(r.Id); }
					done.Add(fid);
				}
				o.Add(how, done.Count);
				foreach (long f in done) o.Add(f);
				return o;
			}
			case 7007:
			{
				short n = q.I16();
				List<long> done = new List<long>();
				for (int i = 0; i < n; i++)
				{
					Role f;
					if (roles.TryGetValue(q.I64(), out f) && f != r && !r.Friends.Contains(f.Id) && f.Apps.Add(r.Id)) done.Add(f.Id);
				}
				o.Add(done.Count);
				foreach (long f in done) o.Add(f);
				return o;
			}
			case 7009:
				o.Add(r.Apps.Count);
				foreach (long f in r.Apps) o.Add(f, roles[f].Name, roles[f].Head, "");
				return o;
			case 7011:
			{
				long fid = q.I64();
				Role f;
				r.Friends.Remove(fid);
				if (roles.TryGetValue(fid, out f)) f.Friends.Remove(r.Id);
				return o.Add(fid);
			}
			case 7015: case 7017:
			{
				// The friend reward: diamonds once the role has enough friends. The client shows these fields as
				// friends, diamonds, claimable, friends needed; 7017 claims it and answers the diamonds given.
				int need = t.Public(81, 2), gems = t.Public(82, 10);
				bool due = r.Friends.Count >= need && !r.FriendRewardGot;
				if (id == 7015) return o.Add(Math.Min(r.Friends.Count, need), r.FriendRewardGot ? 0 : gems, due, need);
				Need(due, TipClaimed);
				r.FriendRewardGot = true;
				r.Diamond += gems;
				return o.Add(gems);
			}
			case 7019:
			{
				long fid = q.I64();
				Role f;
				Need(roles.TryGetValue(fid, out f), TipNoService);
				o.Add(fid, r.Friends.Contains(fid) || fid == r.Id);	// 0: the client offers to add this player
				WriteRank(o, f, f.Stars, roles.Values.Count(x => x.Stars > f.Stars) + 1);
				return o;
			}

			// ---- arena ----
			case 8001:
			{
				short type = q.I16();
				if (type == 1) { Need(r.GoldTimes > 0, TipFull); Need(r.Pay(1, t.Public(63, 500)), TipGold); r.GoldTimes--; }
				else { Need(r.DiaTimes > 0, TipFull); Need(r.Pay(2, t.Public(64, 10)), TipDiamond); r.DiaTimes--; }
				r.PkType = type;
				r.Opponent = null;
				return o.Add(r.GoldTimes, r.DiaTimes, type);
			}
			case 8003:
			{
				q.I16();
				List<Role> others = roles.Values.Where(x => x != r).ToList();
				r.Opponent = others.Count > 0 ? others[rnd.Next(others.Count)] : null;
				o.Add(1);
				if (r.Opponent != null) WriteBase(o, r.Opponent);
				else o.Add(90001, "Runner", 1, "head01", 0, 0, 0, 0, 0, 0, 0);	// a computer player
				return o;
			}
			case 8005:
			{
				int score = q.I32();
				PkLog log = r.Pks.LastOrDefault();
				if (score > 0 || log == null)
				{
					Role f = r.Opponent;
					int other = f != null && f.Points > 0 ? f.Points : Math.Max(1, score * (50 + rnd.Next(100)) / 100);
					log = new PkLog { Id = ++lastId, Name = f != null ? f.Name : "Runner", Type = (short)r.PkType, Other = other, Self = score };
					log.Win = (short)(score > other ? 1 : 0);	// a tie is a loss, as the result window shows it
					if (log.Win == 1) { if (r.PkType == 1) r.GoldWins++; else r.DiaWins++; }
					r.Pks.Add(log);
				}
				return o.Add(log.Type, r.Opponent != null ? r.Opponent.Head : "head01", log.Name, log.Other, r.Opponent == null, log.Id, r.GoldWins, r.DiaWins);
			}
			case 8007:
				o.Add(r.Pks.Count);
				foreach (PkLog l in r.Pks) o.Add(l.Id, l.Name, l.Win, l.Type, l.Other, l.Self);
				return o;
			case 8009:
			{
				long pid = q.I64();
				PkLog l = r.Pks.Find(x => x.Id == pid);
				Need(l != null && !l.Claimed, TipClaimed);
				l.Claimed = true;
				r.RDiamond += t.Public(l.Type == 1 ? (l.Win == 1 ? 65 : 66) : (l.Win == 1 ? 67 : 68), 1);
				return o;
			}
			case 8011:
				return o.Add(1, r.Hz);	// the dial's group in Athletics_config, then the spins so far (the price grows with them)
			case 8013:
			{
				List<Dictionary<string, string>> rows = t["Athletics_config"];
				Need(rows.Count > 0, TipNoService);
				Need(r.Pay(3, r.Hz * 25 + 75), TipDiamond);
				r.Hz++;
				int index = Pick(rows.Select((x, i) => new[] { i, Tables.I(x, "pro") }).ToList());
				Dictionary<string, string> row = rows[index];
				int item = Tables.I(row, "itemId"), count = Tables.I(row, "itemCount");
				Card c = Grant(r, item == 7 ? Tables.I(row, "card") : item, count);
				o.Add(r.Hz, index, item, count, r.RDiamond);
				if (item == 7 && c != null) CardBlock(o, c);
				return o;
			}

			// ---- sign-in ----
			case 9001:
				return o.Add(r.SignDays, SignDue(r));
			case 9003:
			{
				Need(SignDue(r), TipClaimed);
				int days = t["Sign_config"].Count;
				r.SignDays = days > 0 && r.SignDays >= days ? 1 : r.SignDays + 1;
				r.SignDate = DateTime.Today;
				Dictionary<string, string> row = t.Row("Sign_config", r.SignDays);
				int item = Tables.I(row, "itemId"), count = Tables.I(row, "itemCount");
				Card c = Grant(r, item, count);
				o.Add(r.SignDays, item, count);
				if (c != null) CardBlock(o, c);
				return o;
			}
		}
		return o;	// no layout for this id: a bare reply still clears the client's wait
	}

	// ---- state ----

	Role NewRole(string account)
	{
		Role r = new Role { Id = ++lastId, Account = account, FirstLogin = !SkipGuide };
		r.Leaders[1] = r.HeroId;
		roles[r.Id] = r;
		List<Dictionary<string, string>> stages = t["Level_Config"].FindAll(x => Tables.I(x, "levelType") == 1);
		for (int i = 0; i < stages.Count && i <= Passed; i++) r.Passes[Tables.I(stages[i], "levelId")] = new Pass { Id = Tables.I(stages[i], "levelId"), Star = i < Passed ? 3 : 0,
			RewType = i < Passed ? Tables.I(stages[i], "fixRewardType") : 0, RewNum = i < Passed ? Tables.I(stages[i], "fixRewardNum") : 0 };
		foreach (Dictionary<string, string> x in t["Task_Config"])
			if (Tables.I(x, "type") != 1) r.Quests[Tables.I(x, "id")] = new Quest { Id = Tables.I(x, "id"), State = 1 };
		Mail m = new Mail { Id = ++lastId, From = "System", Icon = "head01", Note = "Welcome!", Type = 2 };
		m.Rewards.Add(new[] { 1, 500 });
		r.Mails.Add(m);
		return r;
	}

	public bool SkipGuide;
	public int Passed;

	void NewDay(Role r)
	{
		if (r.Day == DateTime.Today) return;
		r.Day = DateTime.Today;
		r.GoldTimes = t.Public(61, 5);
		r.DiaTimes = t.Public(62, 3);
		r.Hz = r.TodayWj = r.Refreshes = 0;
		r.VipGot = false;
		r.GivenTo.Clear();
		foreach (Quest x in r.Quests.Values)
			if (Tables.I(t.Row("Task_Config", x.Id), "type") == 5) { x.State = 1; x.Count = 0; }
	}

	// Power comes back one point every PowerEvery seconds while it is below the client's countdown limit.
	const int PowerCap = 10, PowerEvery = 300, DailyRefreshes = 3;

	void Regen(Role r)
	{
		DateTime now = DateTime.UtcNow;
		if (r.Power < PowerCap)
		{
			int n = (int)((now - r.PowerAt).TotalSeconds / PowerEvery);
			r.Power = Math.Min(PowerCap, r.Power + n);
			r.PowerAt = r.PowerAt.AddSeconds(n * PowerEvery);
		}
		if (r.Power >= PowerCap) r.PowerAt = now;
	}

	static int PowerTime(Role r)
	{
		return r.Power >= PowerCap ? 0 : Math.Max(1, PowerEvery - (int)(DateTime.UtcNow - r.PowerAt).TotalSeconds);
	}

	static bool SignDue(Role r) { return r.SignDate != DateTime.Today; }

	bool TaskDone(Role r, int type) { return r.Quests.Values.Any(x => x.State == 2 && Tables.I(t.Row("Task_Config", x.Id), "type") == type); }

	// A run's statistics advance the tasks: daily tasks count the type itself, lifelong ones type + 100.
	void Progress(Role r, int stat, int value)
	{
		foreach (Quest x in r.Quests.Values)
		{
			Dictionary<string, string> row = t.Row("Task_Config", x.Id);
			int mission = Tables.I(row, "mission");
			if (x.State != 1 || mission != stat && mission != stat + 100) continue;
			x.Count += value;
			if (x.Count >= Tables.I(row, "missionNum")) x.State = 2;
		}
	}

	// Gives a reward by id: 1-4 are resources, then items, cards and album pictures; returns a card won.
	Card Grant(Role r, int id, int num)
	{
		if (id >= 1 && id <= 4) { r.AddRes(id, num); return null; }
		Dictionary<string, string> item = t.Row("Props", id);
		if (item != null)
		{
			int eff = Tables.I(item, "itemeff");
			if (Tables.I(item, "itemtype") == 4 && (eff == 8 || eff == 9 || eff == 10))
				r.AddRes(eff == 9 ? 1 : eff == 10 ? 2 : 4, Tables.I(item, "itemeffc") * num);
			else r.AddItem(id, num, (short)Tables.I(item, "itemtype"));
			return null;
		}
		Dictionary<string, string> card = t.Row("Card", id);
		if (card != null)
		{
			Card c;
			int group = Tables.I(card, "groupId");
			// A card owned already gains a star for each copy (past five they are the extra cards the client shows).
			if (r.Cards.TryGetValue(group, out c) && c.State == 2) SetStar(c, c.Star + num);
			else r.Cards[group] = c = new Card { ConfigId = id, Star = Tables.I(card, "star") };
			return c;
		}
		if (t.Row("Anaconfig", id) != null && !r.Photos.Contains(id)) r.Photos.Add(id);
		return null;
	}

	Card Owned(Role r, int configId)
	{
		Card c;
		Need(r.Cards.TryGetValue(configId / 100, out c) || r.Cards.TryGetValue(Tables.I(t.Row("Card", configId), "groupId"), out c), TipNoService);
		return c;
	}

	int Group(Card c) { return Tables.I(t.Row("Card", c.ConfigId), "groupId"); }

	Dictionary<string, string> Rising(Card c, int star)
	{
		int quality = Tables.I(t.Row("Card", c.ConfigId), "quality");
		return t["Rising_Config"].Find(x => Tables.I(x, "CardQuality") == quality && Tables.I(x, "CardStar") == star);
	}

	// Card config ids are the group times 100 plus the star, up to five.
	void SetStar(Card c, int star)
	{
		c.ConfigId = Group(c) * 100 + Math.Max(1, Math.Min(star, 5));
		c.Star = star;
	}

	int CarriedCard(Role r, int type)
	{
		Card c = r.Cards.Values.FirstOrDefault(x => x.Carried > 0 && Tables.I(t.Row("Card", x.ConfigId), "type") == type);
		return c == null ? 0 : c.ConfigId;
	}

	int Pick(List<int[]> weighted)
	{
		int total = weighted.Sum(w => Math.Max(0, w[1]));
		int roll = total > 0 ? rnd.Next(total) : 0;
		foreach (int[] w in weighted)
		{
			if (roll < w[1]) return w[0];
			roll -= Math.Max(0, w[1]);
		}
		return weighted.Count > 0 ? weighted[0][0] : 0;
	}

	// "1,500;2,30" as {type, amount} pairs.
	static List<int[]> Pairs(string s)
	{
		List<int[]> list = new List<int[]>();
		foreach (string e in s.Split(';'))
		{
			string[] p = e.Split(',');
			int a, b;
			if (p.Length == 2 && int.TryParse(p[0], out a) && int.TryParse(p[1], out b) && a > 0) list.Add(new[] { a, b });
		}
		return list;
	}

	// The client shows tabs 1 and 2 as points, 3 as stars, 4 as wins.
	int RankPoint(Role x, int type) { return type == 1 ? x.Points : type == 2 ? x.WjPoints : type == 3 ? x.Stars : x.GoldWins + x.DiaWins; }

	// ---- layouts (protocol notes §3.4) ----

	static void WritePass(Reply o, Pass p) { o.Add(p.Id, p.Star, p.RewType, p.RewNum, p.Got); }

	void WriteLeader(Reply o, Role r, int configId)
	{
		Dictionary<string, string> row = t.Row("Leader", configId);
		o.Add(configId, Tables.I(row, "jobType"), Tables.I(row, "Lv"), configId == r.HeroId);
	}

	static void WriteCard(Reply o, Card c, bool owned) { o.Add(c.ConfigId, c.Star, c.Exp, owned ? c.Carried : (short)0, owned ? c.State : (short)0); }

	static void CardBlock(Reply o, Card c) { o.Add(1); WriteCard(o, c, true); }

	void WriteBase(Reply o, Role x)
	{
		o.Add(x.HeroId, x.Name, x.Level, x.Head, CarriedCard(x, 2), CarriedCard(x, 3), CarriedCard(x, 4), x.Clothes, x.HeadWear, x.Hand, x.Foot);
	}

	// RankItemInfo: its own fields first, then those of BaseOtherPlayerInfo, in the order the client reflects them.
	void WriteRank(Reply o, Role x, int point, int ranking)
	{
		Dictionary<string, string> grade = t["Rank_Config"].Find(g => Tables.I(g, "Rank_Min") <= point && point <= Tables.I(g, "Rank_Max"));
		o.Add(point, grade != null ? Tables.I(grade, "rankId") : 1, ranking, x.Stars, x.GoldWins + x.DiaWins);
		WriteBase(o, x);
	}

	static void WriteMail(Reply o, Mail m)
	{
		o.Add(m.Id, m.From, m.Icon, m.Note, m.Got, m.Type, m.Rewards.Count);
		foreach (int[] e in m.Rewards) o.Add(e[0], e[1]);
	}
}
