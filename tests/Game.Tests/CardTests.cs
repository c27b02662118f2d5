/*
 * Drives the card screens online against a local game server. Each test logs in with a fresh role
 * and gets cards through GM lines. Find, Tap, Gm and Give wrap clicks and waits, so a missing
 * object or an unmet condition fails with the current screen text. Give pushes a card through the
 * lottery result panel and lands on the card panel. From there the tests equip, star up, break
 * through, unlock, combine, draw and browse the album, checking gold, diamonds and card states
 * after each step.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The card jobs, online against the server stand-in, from the main menu.
[Collection("engine")]
public class CardTests : GameSession
{
	/// <summary>
	/// Fails with a dump of the screen when no active object has that name, so the clicks that
	/// follow never get null.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no " + name + " in\n" + Screen());
		return go;
	}

	static void Tap(string name, Func<bool> done = null)
	{
		// The object is clicked directly through UICamera, without the wait that Do adds. Once the
		// condition holds, 0.3 s of frames runs before the next step.
		UICamera.Click(Find(name));
		Assert.True(Until(done ?? (() => true)), "after " + name + ":\n" + Screen());
		Program.Settle(0.3f);
	}

	static CardInfo Card(int group)
	{
		return Proxy<CardProxy>().GetCardInfoByGroup(group);
	}

	static RoleData Role { get { return GlobalFunctions.GetRoleData(); } }

	// The GM line "type,value": type 5 gives a card, which the server pushes (2800) into the result panel;
	// the card is turned over and OK opens the card panel on it.
	static void Gm(string line, Func<bool> done)
	{
		GlobalFunctions.SendMsg("2700", line);
		Assert.True(Until(done), line + ":\n" + Screen());
	}

	static void Give(int cardId)
	{
		Gm("5," + cardId, () => Shown("LotteryResultPanel"));
		// The card is clicked again on every poll until the OK button appears.
		Assert.True(Until(() => { UICamera.Click(GameObject.Find("card_0")); return GameObject.Find("Grid/BtnOk") != null; }), Screen());
		Tap("Grid/BtnOk", () => Shown("CardOperatePanel") && !Shown("LotteryResultPanel"));
	}

	[Fact]
	public void EquipByButtonAndDragThenUnequipByDrag()
	{
		LogIn();
		Give(20101);
		Tap("201", () => Shown("CardDetailPanel"));
		// Equipping marks group 201 as carried and sets the role's mount to the card's id, 20101.
		Tap("BtnEquip", () => Card(201).Carried == 1 && Role.mountCardId == 20101);
		Assert.Contains("LabelName: Card 201", Screen());
		Program.Settle(2f);

		// Dragging the mount slot up unequips the card. Dragging the card 201 down equips it
		// again, and each change waits on both the card and the role.
		UICamera.Drag(Find("contentMount"), new Vector2(0f, 60f));
		Assert.True(Until(() => Card(201).Carried == 0 && Role.mountCardId == 0));
		Program.Settle(2f);
		UICamera.Drag(Find("201"), new Vector2(0f, -20f));
		Assert.True(Until(() => Card(201).Carried == 1 && Role.mountCardId == 20101));
	}

	[Fact]
	public void GoldStarUpRaisesTheStarAndThePrice()
	{
		LogIn();
		Give(20301);	// quality 3, the highest that stars up for gold
		Tap("203", () => Shown("CardDetailPanel"));
		Assert.Contains("LabelPrice: 600", Screen());
		// One star up takes 600 gold from 10000, leaving 9400. The price then doubles to 1200.
		Tap("BtnUpgrade", () => Card(203).cardstar == 2 && Role.gold == 9400);
		Assert.Contains("LabelPrice: 1200", Screen());
	}

	[Fact]
	public void BreakthroughFeedsTwoStarsOfAnotherCard()
	{
		LogIn();
		Give(20202);
		Give(20401);
		Tap("204", () => Shown("CardDetailPanel"));
		Tap("BtnUpgrade", () => Shown("CardUpgradePanel"));
		CardUpgradePanel panel = GameObject.Find("CardUpgradePanel").GetComponent<CardUpgradePanel>();
		GameObject material = panel.Grid.transform.GetChild(0).gameObject;
		// Two press, drag and release passes on the first material fill the progress to 400/400.
		for (int i = 0; i < 2; i++)
		{
			UICamera.Press(material, true);
			UICamera.Drag(material, new Vector2(0f, -20f));
			UICamera.Press(material, false);
		}
		Assert.Contains("Label_Progress: 400/400", Screen());
		Tap("CardUpgradePanel/BtnUpgrade", () => Card(204).cardstar == 2);
		Assert.Contains("LabelCur: 2", Screen());
		// The fed card 202 is used up, so the group's config id reads 0.
		Assert.Equal(0, Card(202).configId);
	}

	[Fact]
	public void UnlockWithDiamondsOrThroughTheQuestWindow()
	{
		LogIn();
		// A type 2 GM line adds 100 diamonds to the starting 20, making 120.
		Gm("2,100", () => Role.diamond == 120);
		Tap("BtnMount", () => Shown("CardOperatePanel"));
		Tap("205/BtnUnlock", () => Shown("ExpensePopPanel"));
		// Unlocking 205 costs 50 diamonds, taking 120 down to 70. The card then shows a combine
		// button.
		Tap("ExpensePopPanel/BtnOk", () => Card(205).StateType == (int)CardStateType.Unlock && Role.diamond == 70);
		Find("205/BtnCombine");

		// Card 204 is unlocked the other way, through its quest window and buy button, for another
		// 50 diamonds, down to 20.
		Tap("204/BtnUnlock", () => Shown("UnlockCard"));
		Assert.Contains("Label_PhotoNumber: No.3", Screen());
		Tap("ctrl_Btn_Buy", () => Shown("ExpensePopPanel"));
		Tap("ExpensePopPanel/BtnOk", () => Card(204).StateType == (int)CardStateType.Unlock && Role.diamond == 20);
	}

	[Fact]
	public void CombineThreeFiveStarCards()
	{
		LogIn();
		Gm("2,100", () => Role.diamond == 120);
		foreach (int id in new[] { 20105, 20205, 20305 })
		{
			Give(id);
		}
		Tap("204/BtnUnlock", () => Shown("UnlockCard"));
		Tap("ctrl_Btn_Buy", () => Shown("ExpensePopPanel"));
		Tap("ExpensePopPanel/BtnOk", () => Card(204).StateType == (int)CardStateType.Unlock);
		Tap("204/BtnCombine", () => Shown("CardCombinePanel"));
		Tap("CardCombinePanel/BtnCombine", () => Card(204).StateType == (int)CardStateType.Own);
		Program.Settle(2f);
		Tap("ResultCard", () => Screen().Contains("Label_Name: Card 204"));
		// The combine uses up all three five-star cards given above, so groups 201 to 203 read
		// config id 0.
		Assert.True(new[] { 201, 202, 203 }.All(g => Card(g).configId == 0));
	}

	[Fact]
	public void FirstDrawIsFreeThenAgainPaysTheDrawonePrice()
	{
		LogIn();
		Tap("BtnMount", () => Shown("CardOperatePanel"));
		Tap("BtnLottery", () => Shown("LotteryCardPanel"));
		Assert.Contains("LabelLucky: 1000", Screen());
		Tap("BtnLucky", () => Shown("LotteryResultPanel"));
		Assert.True(Until(() => { UICamera.Click(GameObject.Find("card_0")); return GameObject.Find("BtnAgain") != null; }), Screen());
		// The first draw leaves gold at 10000 and adds one card. Again then takes 1000 gold.
		Assert.Equal(10000, Role.gold);
		Assert.Equal(1, Proxy<CardProxy>().CardNum);
		Tap("BtnAgain", () => Role.gold == 9000);
	}

	[Fact]
	public void AlbumListsTheCardsAndOpensOne()
	{
		LogIn();
		Give(30101);
		Tap("CardOperatePanel/BtnAlbum", () => Shown("AlbumCardPanel"));
		// The album counts one card of nine.
		Assert.Contains("LabelCard: 1/9", Screen());
		Assert.Contains("LabelName: Card 301", Screen());
		Tap("3_0", () => Shown("CardOperatePanel"));
		// Tapping the album entry opens the card panel with that card in its list.
		Assert.Contains(Card(301), GameObject.Find("CardOperatePanel").GetComponent<CardOperatePanel>().cards);
	}
}
