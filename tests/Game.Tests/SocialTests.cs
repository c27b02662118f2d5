/*
 * Exercises the social panels with the logged-in client while other accounts act through Send.
 * Send posts raw requests to the local server's /logic endpoint and splits the reply into text
 * fields. Account logs a name in with request 1001 and then sends 1043 under the new id. The
 * returned ids, together with Me, make the friend entries, gifts, requests and results that the
 * panels must show after a tap.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using PureMVC.Interfaces;
using UnityEngine;
using Xunit;

// The social jobs online against the server stand-in: mail, friends with their stamina and reward, friend
// requests, rankings and a player's detail, the photo album and its share. Other accounts act through raw requests.
[Collection("engine")]
public class SocialTests : GameSession
{
	/// <summary>
	/// Read from the role data on each use, so it always gives the id of the current login.
	/// </summary>
	static long Me { get { return GlobalFunctions.GetRoleData().id; } }

	// A request of another account as its client sends it (id, role unless a login, values big-endian); the reply's fields.
	string[] Send(short id, long role, params object[] values)
	{
		MemoryStream m = new MemoryStream();
		// Writes the low n bytes of v, most significant first. For example, Put(1001, 2) writes
		// 0x03 0xE9.
		void Put(long v, int n) { for (int i = n - 1; i >= 0; i--) m.WriteByte((byte)(v >> (8 * i))); }
		Put(id, 2);
		// The login request 1001 has no role field.
		if (id != 1001) Put(role, 8);
		// A string is written as a two-byte UTF-8 byte count followed by its bytes. A short takes
		// two bytes and an int four. Any other value is unboxed as long and written in eight
		// bytes, and a type that does not unbox to long throws InvalidCastException.
		foreach (object v in values)
		{
			if (v is string s) { byte[] t = Encoding.UTF8.GetBytes(s); Put(t.Length, 2); m.Write(t, 0, t.Length); }
			else if (v is short h) Put(h, 2);
			else if (v is int i) Put(i, 4);
			else Put((long)v, 8);
		}
		// Blocks on .Result, so the reply is complete before it is parsed.
		byte[] r = new HttpClient().PostAsync("http://127.0.0.1:" + ServerPort + "/logic?x=1", new ByteArrayContent(m.ToArray())).Result.Content.ReadAsByteArrayAsync().Result;
		List<string> f = new List<string>();
		// Each field is a two-byte big-endian length followed by that many UTF-8 bytes, and p
		// jumps over both. For example, 00 02 'o' 'k' gives the single field "ok".
		for (int p = 0; p < r.Length; p += 2 + (r[p] << 8 | r[p + 1])) f.Add(Encoding.UTF8.GetString(r, p + 2, r[p] << 8 | r[p + 1]));
		return f.ToArray();
	}

	long Account(string name)
	{
		// The second field of the login reply is the new account's id.
		long id = long.Parse(Send(1001, 0, name, "1")[1]);
		Send(1043, id, name);
		return id;
	}

	[Fact]
	public void MailIsListedByTabAndItsAttachmentClaimed()
	{
		LogIn();
		// The system mail carries a 500-coin attachment.
		Tap("BtnEmail", () => Screen().Contains("LabelName: System") && Screen().Contains("LabelInfo: Welcome!") && Screen().Contains("LabelResNum1: 500"));
		Tap("EmailPanel/ctrl_toggle2", () => !Screen().Contains("LabelInfo: Welcome!"));
		Tap("EmailPanel/ctrl_toggle1", () => Screen().Contains("LabelInfo: Welcome!"));
		// Claiming everything adds the 500 coins, so 10000 becomes 10500, and removes the mail.
		Tap("ctrl_BtnAllGet", () => Screen().Contains("LabelCoin: 10500") && !Screen().Contains("LabelInfo: Welcome!"));
		Assert.True(GameObject.Find("EmailPanel/Sprite_None") != null);
	}

	[Fact]
	public void FriendsCollectStaminaClaimTheRewardShowInfoAndRemove()
	{
		LogIn();
		long bob = Account("Bob"), cara = Account("Cara");
		Send(7007, bob, (short)1, Me);
		Send(7007, cara, (short)1, Me);
		Send(7005, Me, (short)1, (short)2, bob, cara);
		Send(7013, bob, (short)2, (short)1, Me);
		// The friend list shows both accounts, as 2/2.
		Tap("BtnFCharge", () => Screen().Contains("Label_Name: Bob") && Screen().Contains("Label_Value: 2/2") && Screen().Contains("Label_Zs: 10"));
		// Collecting from one friend raises stamina from 20 to 21.
		Tap("Go_Item(Clone)/Btn_Get", () => Screen().Contains("LabelLife: 21"));
		Tap("Go_Item(Clone)/Btn_Get", () => !Proxy<FriendProxy>().GetFriendList.Find(f => f.Id == bob).GetIsgive);
		// The reward gives 10 diamonds, so 20 becomes 30.
		Tap("Btn_Zs", () => Shown("GetAwardPanel") && Screen().Contains("ctrl_LabelCount: 10") && Screen().Contains("LabelDiamond: 30"));
		Do("tap ctrl_Button_Continue");
		Tap("Go_Item(Clone)/Sprite_Icon", () => Shown("RankDetailPanel") && Screen().Contains("LabelName: Bob(Lv.1)"));
		// The detail of a player who is already a friend has no add button.
		Assert.Null(GameObject.Find("RankDetailPanel/Btn_Add"));
		Do("tap RankDetailPanel/BtnClose");
		Tap("Go_Item(Clone)/Btn_Remove", () => Screen().Contains("Remove Bob from your friends?"));
		// After the removal one friend is left, as 1/2.
		Tap("ctrl_Btn_Affirm_Aff", () => Screen().Contains("Label_Value: 1/2") && !Screen().Contains("Label_Name: Bob"));
	}

	[Fact]
	public void FriendRequestsAreSentFromADetailAndReceivedOnesAccepted()
	{
		LogIn();
		long bob = Account("Bob"), cara = Account("Cara");
		Account("Dan");	// more than two suggestions fill the list whose items show a request as sent
		Tap("BtnFCharge", () => Shown("FriendPanel"));
		Tap("FPageOne/Btn_Add", () => Shown("FriendRePanel") && Screen().Contains("Label_Name: Bob"));
		Tap("FrePageOne/Grid_List/Go_Item(Clone)/Sprite_Icon", () => Shown("RankDetailPanel") && Screen().Contains("LabelName: Bob(Lv.1)"));
		// The add button in the detail turns into a sent mark.
		Tap("RankDetailPanel/Btn_Add", () => Screen().Contains("Label_AddTip: Sent"));
		Do("tap RankDetailPanel/BtnClose");
		Send(7005, bob, (short)1, (short)1, Me);
		Send(7007, cara, (short)1, Me);
		Tap("BtnReturn", () => Shown("FriendPanel") && !Shown("FriendRePanel"));
		Tap("FriendPanel/ctrl_toggle2", () => Screen().Contains("Label_FName: Cara"));
		// Accepting removes Cara's request, and the next step finds her on the friend list with
		// Bob.
		Tap("FPageTwo/Btn_App", () => !Screen().Contains("Label_FName: Cara"));
		Tap("FriendPanel/ctrl_toggle1", () => Screen().Contains("Label_Name: Bob") && Screen().Contains("Label_Name: Cara"));
	}

	[Fact]
	public void SuggestionsOpenForAPlayerWithNoOneToSuggest()
	{
		LogIn();
		Tap("BtnFCharge", () => Shown("FriendPanel"));
		Tap("FPageOne/Btn_Add", () => Shown("FriendRePanel"));
		Tap("BtnReturn", () => Shown("FriendPanel") && !Shown("FriendRePanel"));
		// Opening the suggestions a second time still works when the list is empty.
		Tap("FPageOne/Btn_Add", () => Shown("FriendRePanel"));
	}

	[Fact]
	public void RankTabsListEveryPlayerAndOpenADetailAndTheRules()
	{
		LogIn("--skip-guide", "--passed", "5");
		long bob = Account("Bob");
		// Bob's result on stage 30101 is what puts his 3200 on the first tab.
		Send(1009, bob, 30101, 0, (short)2, 3200, (short)0);
		Tap("BtnRank", () => Shown("RankPanel") && Screen().Contains("LabelName: Bob\n  LabelScore: 3200"));
		Tap("toggle3", () => Screen().Contains("LabelName: Bob\n  LabelScore: 15"));
		Tap("WrapContent/Item1", () => Shown("RankDetailPanel") && Screen().Contains("LabelName: Bob(Lv.1)") && Screen().Contains("LabelGroup: Bronze"));
		Tap("BtnRule", () => Shown("RankRulePanel"));
	}

	/// <summary>
	/// Records the body of each ANYSDK_SHARE_RESULT notification once it is registered with the
	/// PureMVC facade.
	/// </summary>
	class ShareResult : PureMVC.Patterns.Mediator
	{
		public readonly List<object> Heard = new List<object>();
		public ShareResult() : base("ShareResult") { }
		public override IList<string> ListNotificationInterests() { return new[] { "ANYSDK_SHARE_RESULT" }; }
		public override void HandleNotification(INotification notification) { Heard.Add(notification.Body); }
	}

	[Fact]
	public void StageBoxPhotosFillTheAlbumAndAShareIsAnswered()
	{
		LogIn("--skip-guide", "--passed", "4");
		Tap("StageMode", () => Shown("UI_StageZonePanel"));
		Tap("301", () => Shown("UI_StageListPanel"));
		// The box of stage 30102 gives photo No.1.
		Tap("30102", () => Shown("AlbumPhotoGainPanel") && Screen().Contains("Label_PhotoNumber: No.1"));
		Tap("BtnOK", () => !Shown("AlbumPhotoGainPanel"));
		Tap("30104", () => Shown("AlbumPhotoGainPanel"));
		Tap("BtnOK", () => !Shown("AlbumPhotoGainPanel"));
		Tap("BtnReturn", () => Shown("MainPanel"));
		// With two photos gained, the album shows No.3 as the next photo.
		Tap("BtnAlbum", () => Shown("AlbumPhoto") && Screen().Contains("Label_PhotoNumber: No.3"));
		Tap("Grid_List/Photo", () => Screen().Contains("Label_GainInfo: Clear stage 2 to get this photo."));
		Tap("BtnRight", () => Screen().Contains("Label_GainInfo: Clear stage 4 to get this photo."));
		// The last photo has no button for moving further right.
		Assert.Null(GameObject.Find("BtnRight"));
		ShareResult share = new ShareResult();
		PureMVC.Patterns.Facade.Instance.RegisterMediator(share);
		Tap("BtnEnjoy", () => share.Heard.Count == 1);
		// The share's answer arrives as the body 1.
		Assert.Equal(1, share.Heard[0]);
	}
}
