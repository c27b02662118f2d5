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
		Assert.True(Until(() => Shown("MainPanel") && Shown("TopBarPanel")));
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
