using System.Linq;
using UnityEngine;
using Xunit;

// The window controller's rule, online against the server stand-in.
[Collection("engine")]
public class WindowTests : GameSession
{
	// A window opened over the main menu hides it; back shows it again, refreshed, with its top bar.
	[Fact]
	public void BackFromTheHeroesShowsTheMenuAgainWithTheChosenHero()
	{
		LogIn();
		GlobalFunctions.SendMsg("2700", "2,200");
		Assert.True(Until(() => GlobalFunctions.GetRoleData().diamond == 220));
		Tap("BtnSelectRole", () => Shown("SelectRolePanel") && !Shown("MainPanel"));
		Do("tap RoleItem(Clone)/BtnBuy");
		Tap("ctrl_Btn_Affirm_Aff", () => GlobalFunctions.GetRoleData().diamond < 220);
		Do("tap RoleItem(Clone)/Sprite_Icon 2");
		Assert.True(Until(() => GlobalFunctions.GetRoleData().roleId == 90101));
		Tap("BtnReturn", () => Shown("MainPanel") && !Shown("SelectRolePanel") && Screen().Contains("LabelRoleName: Hero 2") && Shown("TopBarPanel"));
	}
}
