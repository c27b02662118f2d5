/*
 * Plays the game modes by tapping named objects. The logins carry flags that skip the guide and
 * mark a number of stages as passed. Tap(name, window) taps an object and waits for a window to
 * show. Until and PlayUntil poll state up to a time limit, and each failure carries the Screen()
 * dump. The stage tests start from GoFromTheLobbyIntoStage30106, and the rest start from LogIn and
 * the main menu buttons. The checks read RoleData and the proxies, so both the screen text and the
 * client state are tested.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Game modes against the server stand-in, tapped as a player does: stages and their boxes, star rewards, the
// endless rank page, the PK room and match, the honour dial, the intro comic.
[Collection("engine")]
public class ModeTests : GameSession
{
	/// <summary>
	/// Turns a window name into the wait condition, so the tap counts as done only once that window
	/// shows.
	/// </summary>
	void Tap(string name, string window)
	{
		Tap(name, () => Shown(window));
	}

	/// <summary>
	/// Reads the role data again on each use, so every check sees the values from the latest reply.
	/// </summary>
	static RoleData Role { get { return GlobalFunctions.GetRoleData(); } }

	[Fact]
	public void StageBoxIsClaimedAndAStageStartsFromItsPrepareWindow()
	{
		LogIn("--skip-guide", "--passed", "9");
		Tap("StageMode", "UI_StageZonePanel");
		// With nine stages passed, 27 of the 30 stars in the zone are held.
		Assert.Contains("ctrl_LabelStarProgress: 27/30", Screen());
		LevelPassInfo first = Proxy<LevelDataProxy>().GetLevelPassDataById(30101);
		GlobalFunctions.SendMsg("1005");	// the pass list again, as every login reply asks for it
		// The reply replaces the pass entries with new objects. The reference check shows that it
		// arrived, and the star count must stay 27 afterwards.
		Assert.True(Until(() => Proxy<LevelDataProxy>().GetLevelPassDataById(30101) != first), Screen());
		Assert.Equal(27, Proxy<LevelDataProxy>().GetStarByZone(301));
		Tap("301", "UI_StageListPanel");
		Tap("30101", "GetAwardPanel");
		// The box of stage 30101 gives 50 gold, so 10000 becomes 10050.
		Assert.True(Until(() => Role.gold == 10050), Screen());
		Tap("30110", "AdventurePreparePanel");
		Assert.Contains("Label: Run [00ff00]300[-] m", Screen());
		Do("tap ctrl_ButtonGo");
		// Mode 1 is the stage run started from the prepare window.
		Assert.True(Until(() => GlobalVariables.CurRuningMode == 1 && Shown("LevelPanel")), Screen());
	}

	[Fact]
	public void StageQuitFromPauseFailsAndItsRetryRunToTheEndIsWon()
	{
		GoFromTheLobbyIntoStage30106();
		Assert.True(Until(() => Shown("LevelPanel")), Screen());
		Tap("Button_Pause", "PausePanel");
		Tap("PausePanel/Button_Revive", "FailResultPanel");	// quits the stage
		Assert.Contains("ctrl_Label_task: Run 300 m", Screen());
		Tap("ctrl_Button_advice", "AdviceItemPanel");
		Do("tap ctrl_BtnCancel");
		// Gold is noted before the retry, so the win's reward can be checked as an increase.
		int gold = Role.gold;
		Do("tap ctrl_Button_Continue");
		Assert.True(PlayUntil(() => Shown("LevelResultPanel"), 80f), Screen());	// every task done
		// Winning stage 30106 moves the current pass to 6.
		Assert.True(Until(() => Proxy<LevelDataProxy>().GetNowPass == 6 && Role.gold > gold), Screen());
		Tap("Button_Continue", "UI_StageZonePanel");
	}

	[Fact]
	public void StageLeftOnTheOfflineTipAtItsStartLeavesTheTimersRunning()
	{
		GoFromTheLobbyIntoStage30106();
		Assert.True(Until(() => Shown("LevelPanel")), Screen());
		GlobalFunctions.SendNotification("EXCEPTION_EXIT_LEVEL");	// as the offline tip's button does
		Do("wait 4");	// the stage's three-second task tip comes due after it was left
		bool fired = false;
		// A new one-second timer that fires within five seconds shows that the timer manager still
		// runs after the stage was left.
		TimeInfoManager.Instance().AddTimer(1f, delegate() { fired = true; });
		Assert.True(Until(() => fired, 5f));
	}

	[Fact]
	public void StarMilestoneRewardIsClaimed()
	{
		LogIn("--skip-guide", "--passed", "9");
		Tap("StageMode", "UI_StageZonePanel");
		Tap("SpriteGift", "StarRewardPanel");
		Assert.Contains("LabelProgress: 6/6", Screen());
		Do("tap BtnGet");
		// The milestone gives 500 gold and moves the next milestone id to 2.
		Assert.True(Until(() => Role.nextStartId == 2 && Role.gold == 10500), Screen());
	}

	[Fact]
	public void EndlessPrepareShowsTheWeeklyRankThenTheOpeningItems()
	{
		LogIn("--skip-guide", "--passed", "9");
		Tap("EndlessMode", "StagePreparePanel");
		// The rank page counts as loaded once Labelmc reads 1.
		Assert.True(Until(() => Screen().Contains("Labelmc: 1")), Screen());
		Do("tap ButtonNext");
		Assert.True(Until(() => Screen().Contains("LabelInfo: Dash at the start of a run")), Screen());
		Assert.True(GameObject.Find("ButtonGo").activeInHierarchy);
	}

	[Fact]
	public void PkRoomMatchesAndTheReadyAnimationEntersTheFight()
	{
		LogIn("--skip-guide", "--passed", "10");
		Tap("FightMode", "AthleticsPanel");
		// The account starts with five coin entries to the PK room.
		Assert.Contains("ctrl_LabelCoinCount: 5", Screen());
		Tap("ctrl_BtnCoin", "AthleticsPreparePanel");
		Tap("ctrl_ButtonGo", "AthleticsMatchPanel");
		Assert.True(Until(() => Screen().Contains("ctrl_RightName: Runner")), Screen());
		Assert.True(Until(() => GlobalVariables.CurRuningMode == 3), Screen());
		Assert.Equal(4, Role.athleticsGoldTimes);
		// One entry is spent, so 5 becomes 4, and 500 gold is paid, so 10000 becomes 9500.
		Assert.Equal(9500, Role.gold);
		Assert.True(Until(() => Shown("AthleticsResultPanel"), 40f), Screen());	// the first fall ends the match
		Assert.True(Until(() => Screen().Contains("LabelReward: "), 35f), Screen());
		// The result text is matched against a fixed string to decide which reward the next check
		// expects.
		bool won = Screen().Contains("胜利");
		Tap("ctrl_BtnOk", "AthleticsPanel");
		// From 20 crystals, a win adds 5 and a loss adds 1.
		Assert.True(Until(() => Role.rdiamond == 20 + (won ? 5 : 1)), Screen());
		Tap("ctrl_BtnReport", "AthleticsLogPanel");
		Assert.Contains("LabelName: Runner", Screen());
	}

	[Fact]
	public void OnlineEndlessRevivesOnceByTheTutorialThenEndsWithTheWeeklyRank()
	{
		LogIn("--skip-guide", "--passed", "10");
		Tap("EndlessMode", "StagePreparePanel");
		Do("tap ButtonNext");
		Do("tap ButtonGo");
		Assert.True(Until(() => Shown("RevivePanel") && Shown("GuidePanel"), 30f), Screen());
		Do("tap Button_Revive");
		Assert.True(Until(() => Hero.GetInstance() != null && !Hero.GetInstance().IsDead() && !Shown("RevivePanel")), Screen());
		// The tutorial revive records guide 10 for the role.
		Assert.Contains(10, Proxy<GuideProxy>().roleGuide.m_GuideDic);
		Assert.True(Until(() => Shown("RevivePanel"), 40f), Screen());
		Do("wait 1");
		Do("tap Button_Revive");	// no free revive left: the payment is answered unpaid
		Assert.True(Shown("RevivePanel") && Hero.GetInstance().IsDead());
		Do("tap Button_Return");
		Assert.True(Until(() => Shown("EndlessPanel")), Screen());
		Assert.Contains("ctrl_Label_Info: ", Screen());
		// The run ends with the weekly rank at 1.
		Assert.Equal(1, Role.rankqg);
	}

	[Fact]
	public void StageBoostIsBoughtMidRun()
	{
		GoFromTheLobbyIntoStage30106();
		Assert.True(Until(() => Shown("LevelPreparePanel")), Screen());
		int money = Role.gold + Role.diamond;
		Do("tap ButtonBuy");
		// Either gold or diamonds may pay for the boost, so only their sum is compared.
		Assert.True(Role.gold + Role.diamond < money, Screen());
	}

	[Fact]
	public void HonourDialSpinsForCrystals()
	{
		LogIn("--skip-guide", "--passed", "10");
		GlobalFunctions.SendMsg("2700", "3,100");
		// The message adds 100 to the 20 crystals held, giving 120.
		Assert.True(Until(() => Role.rdiamond == 120), Screen());
		Tap("FightMode", "AthleticsPanel");
		Tap("ctrl_BtnHornorShop", "DialPanel");
		Assert.True(Until(() => Screen().Contains("ctrl_LabelPrice: 75") && Screen().Contains("ctrl_Label_num: 1000")), Screen());
		Do("tap ctrl_Btn_Pointer");
		// One spin raises the price from 75 to 100.
		Assert.True(Until(() => Screen().Contains("ctrl_LabelPrice: 100")), Screen());
		Assert.InRange(Role.rdiamond, 45, 50);	// 120 less the price, or that and a prize of 5 crystals
	}

	[Fact]
	public void IntroComicIsSkippedByATapAfterItsDelayAndTheGuideLevelEndsAt350Metres()
	{
		LogIn("--passed", "0");	// a new account without --skip-guide
		Assert.True(GlobalVariables.InGuideAni && GameObject.Find("manhua_01") != null && !Shown("LoginPanel"), Screen());
		// A tap inside the comic's delay is ignored, so the comic is still running one second
		// later.
		Do("tap Main");
		Do("wait 1");
		Assert.True(GlobalVariables.InGuideAni);
		Do("wait 15");
		// After about sixteen seconds in all, the tap skips the comic and starts the guide level,
		// which is mode 4.
		Do("tap Main");
		Assert.True(Until(() => GlobalVariables.CurRuningMode == 4), Screen());
		Assert.Null(GameObject.Find("manhua_01"));
		Assert.True(Until(() => Shown("GuidePanel") && Screen().Contains("Tap the card")), Screen());
		Do("tap RoleCard");
		Assert.True(Until(() => Shown("GuildResultPanel"), 80f), Screen());
		Assert.True(Until(() => Screen().Contains("Label_Msg: Well run!")), Screen());
		Do("tap Btn_OK");
		Assert.True(Until(() => Screen().Contains("Label_Msg: On to the main menu.")), Screen());
		Tap("ctrl_Button_Continue", "MainPanel");
		// Leaving the result for the main menu records guide 1 and closes the guide panel.
		Assert.True(Proxy<GuideProxy>().roleGuide.m_GuideDic.Contains(1) && !Shown("GuidePanel"));
	}
}
