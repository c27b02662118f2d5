/*
 * Drives the main menu and the account screens in a logged-in GameSession. Each test logs in and
 * taps named objects with Do, or taps objects directly with Click. It then polls Screen() and the
 * proxies with Until until the expected text or state appears, and passes the screen dump as the
 * failure message. PassStages sends won-stage messages straight to the client, so features gated
 * by a stage count open without any run being played. All classes share the "engine" collection,
 * so xUnit never runs them in parallel with each other.
 */
using System.Linq;
using UnityEngine;
using UnitySocket;
using Xunit;

// The main menu and account jobs, online against the server stand-in.
[Collection("engine")]
public class MenuTests : GameSession
{
	/// <summary>
	/// Looks the object up with GameObject.Find, which finds only active objects. When no active
	/// object has the name, the GetComponent call throws NullReferenceException.
	/// </summary>
	static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// A tap on an object that has no name of its own.
	static void Click(Component c)
	{
		// Tapping through UICamera with the object itself works for objects that a name lookup
		// cannot single out, such as items in a grid.
		UICamera.Click(c.gameObject);
		// Gives the tap's effects time to take place before the caller checks them.
		Program.Settle(2f);
	}

	// The end of a won run on each stage up to the last one, with 2000 m run (daily and lifelong run tasks).
	static void PassStages(int last)
	{
		// Sends one message per stage id from 30101 to last, inclusive. For example,
		// PassStages(30105) sends five messages. A last below 30101 sends nothing.
		for (int id = 30101; id <= last; id++)
		{
			ByteArray b = new ByteArray();
			EnCodeMsg.EncodeInt(b, id);
			EnCodeMsg.EncodeInt(b, 0);
			EnCodeMsg.EncodeShort(b, 3);
			EnCodeMsg.EncodeInt(b, 100);
			EnCodeMsg.EncodeShort(b, 1);
			EnCodeMsg.EncodeShort(b, 16);
			// Only the last stage carries a distance. The run total therefore grows by 2000 once,
			// not by 2000 per stage, which matches the 2000/2000 progress checked later.
			EnCodeMsg.EncodeInt(b, id == last ? 2000 : 0);
			GlobalFunctions.SendByteArrayMsg("1009", b);
			// Waiting for each stage to be marked complete keeps the stages in order and stops the
			// next message from racing the reply to the previous one.
			Assert.True(Until(() => Proxy<LevelDataProxy>().IsComLevel(id)), Screen());
		}
	}

	[Fact]
	public void HubGatesRedDotsNoticeAndSignIn()
	{
		LogIn();
		Do("tap BtnRank");
		Assert.Contains("Clear stage 5 to open this.", Screen());
		Do("tap BtnActivity");
		Assert.Contains("Clear stage 7 to open this.", Screen());
		// With no stage passed, the sign-in and mail buttons carry a red dot and the achievement
		// button does not.
		Assert.True(Active("BtnSign/Sprite_Tips") && Active("BtnEmail/Sprite_Tips") && !Active("BtnAchievement/Sprite_Tips"));

		// Closing the notice asks for the sign-in of the day; day 1 gives 1000 gold.
		Do("tap Btn_Close");
		Assert.True(Until(() => Shown("SignInPanel")), Screen());
		Do("tap Btn_1");
		// 11000 is the 10000 coins held at login plus the 1000 coins of day 1.
		Assert.True(Until(() => Shown("GetAwardPanel") && Screen().Contains("LabelCoin: 11000")), Screen());
		// The award panel's ok button is expected to be disabled, so the panel is left through
		// ctrl_Button_Continue instead.
		Assert.False(Get<UIButton>("Btn_ok").isEnabled);
		Do("tap ctrl_Button_Continue");
		Do("tap BtnReturn");
		Assert.True(Until(() => !Shown("SignInPanel")), Screen());
	}

	[Fact]
	public void OptionsSwitchSoundAndTheGmStaminaStartsTheCountdown()
	{
		LogIn();
		Do("tap BtnSet");
		Assert.True(Shown("OptionPanel"));
		Do("tap ctrl_SoundToggle");
		// The sound toggle writes straight to the global flag, so one tap turns it off.
		Assert.False(GlobalVariables.RUNGAME_SOUND);
		Do("tap ctrl_Btn2");
		Assert.True(Shown("NoticePanel"));
		Do("tap ctrl_Btn3");
		Do("tap checkTili");
		// Taking 15 from the starting 20 stamina leaves the 5 checked below.
		Get<UIInput>("LabelInput").value = "-15";
		Do("tap BtnEnter");
		// Stamina below ten asks for its recovery time (1011) and the top bar counts down.
		Assert.True(Until(() => Screen().Contains("LabelLife: 5") && Screen().Contains("LabelTime: 0")), Screen());
	}

	[Fact]
	public void AchievementsClaimAndRenameRefusesABannedWord()
	{
		LogIn();
		Do("tap BtnAchievement");
		Assert.Contains("Clear stage 5 to open this.", Screen());
		// Passing five stages opens achievements and records the 2000 m that fill the task.
		PassStages(30105);
		Do("tap BtnAchievement");
		Assert.True(Until(() => Shown("AccountUpgradePanel") && Screen().Contains("LabelProgress: 2000/2000")), Screen());
		Do("tap BtnGet");
		// Claiming the task adds 500 coins, so 10000 becomes 10500.
		Assert.True(Until(() => Active("ctrl_task1/HasGet") && Screen().Contains("LabelCoin: 10500")), Screen());

		Do("tap BtnName");
		Get<UIInput>("Widget_Inupt").value = "xFLGx";
		Do("tap BtnEnter");
		Assert.Contains("That name is not allowed.", Screen());
		Do("tap BtnName");
		Get<UIInput>("Widget_Inupt").value = "Runner Joe";
		Do("tap BtnEnter");
		// Only "Runner", the part before the space, is expected to be stored and shown.
		Assert.True(Until(() => GlobalFunctions.GetRoleData().name == "Runner" && Screen().Contains("ctrl_LabelName: Runner")), Screen());
	}

	[Fact]
	public void DailyTasksClaimAndRefresh()
	{
		LogIn();
		// Seven stages open the activity page, as its gate text asks.
		PassStages(30107);
		Do("tap BtnActivity");
		Assert.True(Until(() => Shown("ActivityPanel") && Active("Task/BtnGet")), Screen());
		Do("tap BtnGet");
		Assert.True(Until(() => Active("Task/SprHasGet")), Screen());
		Do("tap ctrl_BtnRefresh");
		// After one refresh the count reads 2, and the claimed mark is gone from the new task.
		Assert.True(Until(() => Screen().Contains("ctrl_LabelRefreshCount: 2") && !Active("Task/SprHasGet")), Screen());
	}

	[Fact]
	public void HeroesUnlockSelectLevelUpAndAnUnpaidBuyChangesNothing()
	{
		LogIn();
		Do("tap BtnSelectRole");
		// Sorting by the name label makes the indices stable whatever order the grid holds.
		RoleItem[] items = Get<SelectRolePanel>("SelectRolePanel").Grid.GetComponentsInChildren<RoleItem>(false).OrderBy(i => i.LabelName.text).ToArray();
		Click(items[2].BtnBuy);
		Do("tap ctrl_Btn_Affirm_Aff");
		// With no diamonds to pay, confirming the buy leaves the list at the one starting hero.
		Assert.Single(Proxy<RoleProxy>().GetLeaderList());

		GlobalFunctions.SendMsg("2700", "2,200");
		// 220 is the 20 diamonds held at login plus the 200 that the message adds.
		Assert.True(Until(() => GlobalFunctions.GetRoleData().diamond == 220));
		Click(items[1].BtnBuy);
		Do("tap ctrl_Btn_Affirm_Aff");
		// The second hero costs 100 diamonds, so 220 becomes 120.
		Assert.True(Until(() => items[1].LabelLv.text == "Lv.1" && GlobalFunctions.GetRoleData().diamond == 120), Screen());
		Click(items[1].Sprite_Icon);
		Assert.True(Until(() => GlobalFunctions.GetRoleData().roleId == 90101));

		Click(items[0].BtnSelect);
		Do("tap BtnOk");
		// Levelling up is refused until five stages are passed.
		Assert.Contains("Clear stage 5 to level up heroes.", Screen());
		PassStages(30105);
		Do("tap BtnOk");
		// Levelling up costs 1000 coins, so 10000 becomes 9000.
		Assert.True(Until(() => Screen().Contains("LabelLv: Lv:2") && Screen().Contains("LabelCoin: 9000")), Screen());
	}

	[Fact]
	public void FashionShopBuysAndKeepsTheOutfit()
	{
		LogIn();
		Do("tap BtnSelectRole");
		Do("tap BtnFashion");
		Assert.True(Shown("FashionShopPanel"));
		Do("tap Item1");
		Do("tap BuyButton");
		Do("tap BtnOk");
		// The outfit costs 500 coins, so 10000 becomes 9500. Its buy button is hidden once it is
		// owned.
		Assert.True(Until(() => Screen().Contains("LabelCoin: 9500") && !Active("Item1/BuyButton")), Screen());
		Assert.Equal(70001, Proxy<RoleProxy>().GetFashionSlotId(ITEM_EFFECT_TYPE.HEAD_PENDANT));
		Do("tap BtnReturn");
		Assert.True(Until(() => !Shown("FashionShopPanel")));
	}
}
