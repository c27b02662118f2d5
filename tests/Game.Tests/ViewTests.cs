/*
 * Drives the running game through the shared GameSession helpers and checks what appears on
 * screen: pausing a stage, the menu's mode buttons before and after logging in, a gift texture, a
 * coin icon after a message, and the heroes' Select buttons. Each tap carries a condition about
 * the screen that should follow.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Views that jobs look up: the pause window's tasks, the main menu's mode groups, texture art, the resources'
// flight to the top bar, the heroes' Select button.
[Collection("engine")]
public class ViewTests : GameSession
{
	[Fact]
	public void PauseTwiceInAStoryStageAndResume()
	{
		GoFromTheLobbyIntoStage30106();
		Assert.True(Until(() => Shown("LevelPanel")), Screen());
		// Two rounds show the pause window opens again after a return, and a positive time scale
		// shows play resumed.
		for (int i = 0; i < 2; i++)
		{
			Tap("Button_Pause", () => Shown("PausePanel") && Screen().Contains("Label: Run [00ff00]300[-] m"));
			Tap("Button_Return", () => !Shown("PausePanel") && Time.timeScale > 0f);
		}
	}

	[Fact]
	public void MainMenuShowsOnlyItsModesButtons()
	{
		Boot(true);
		Tap("Button_Login", () => Shown("MainPanel"));
		Assert.True(Active("ExciseMode") && Active("WebMode") && !Active("FightMode") && !Active("EndlessMode") && !Active("StageMode"));
		LogIn();
		// Logging in swaps exactly which mode groups are active.
		Assert.True(!Active("ExciseMode") && !Active("WebMode") && Active("FightMode") && Active("Label_FightTip") && Active("EndlessMode") && Active("StageMode"));
	}

	[Fact]
	public void GiftPhotoLoads()
	{
		LogIn();
		Tap("BtnGift(Clone)", () => Shown("GiftPanel"));
		Assert.True(Until(() => GameObject.Find("SpriteGift").GetComponent<UITexture>().mainTexture != null));
	}

	[Fact]
	public void GoldGainedFliesToTheTopBar()
	{
		LogIn();
		GlobalFunctions.SendMsg("2700", "1,500");
		Assert.True(Until(() => GameObject.Find("UI Root").GetComponentsInChildren<ResourcesMove>().SelectMany(m => m.GetComponentsInChildren<UISprite>()).Any(s => s.spriteName == "main_icon_coin")), Screen());
	}

	[Fact]
	public void AnUnownedHeroShowsNoSelect()
	{
		LogIn();
		Do("tap BtnSelectRole");
		RoleItem[] items = GameObject.Find("SelectRolePanel").GetComponent<SelectRolePanel>().Grid.GetComponentsInChildren<RoleItem>(false);
		// Sorting by label text keeps the expected order independent of grid order, so only the
		// alphabetically first hero shows Select.
		Assert.Equal(new[] { true, false, false }, items.OrderBy(i => i.LabelName.text).Select(i => i.BtnSelect.gameObject.activeSelf));
	}
}
