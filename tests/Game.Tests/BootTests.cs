using UnityEngine;
using Xunit;

[Collection("engine")]
public class BootTests : GameSession
{
	[Fact]
	public void OfflineBootReachesTheMainMenuAndQuitKeepsTheSoundSwitches()
	{
		Boot(true);
		Assert.True(Shown("LoginPanel"));
		Do("tap Button_Login");
		Assert.True(Until(() => Shown("MainPanel") && Shown("TopBarPanel")), Screen());
		string screen = Screen();
		Assert.Contains("LabelCoin: 10000", screen);
		Assert.Contains("LabelDiamond: 20", screen);

		Do("key escape");
		Assert.True(Until(() => Shown("AffirmPanel")));

		GlobalVariables.RUNGAME_SOUND = false;
		Program.Quit();
		Boot(true);
		Assert.False(GlobalVariables.RUNGAME_SOUND);
	}
}

[Collection("engine")]
public class OnlineLoginTests : GameSession
{
	[Fact]
	public void LoginReachesTheMainMenuWithTheServersRole()
	{
		Boot(false, StartServer("--skip-guide"));
		Do("tap Button_Login");
		Assert.True(Until(() => Shown("MainPanel"), 10f), Screen());
		Assert.NotEqual(0L, Proxy<RoleProxy>().GetRoleData.id);
	}
}
