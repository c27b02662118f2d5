/*
 * Boots the game through GameSession and drives it with taps and key commands. Offline, it reaches
 * the main menu, brings up the quit prompt and restarts, and it also boots under a comma-decimal
 * culture. Online, it logs in against a local server, including an error reply and the fall back
 * to offline play when no server answers.
 */
using System.Globalization;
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
		// An offline role starts with 10000 coins and 20 diamonds. No server is involved.
		Assert.Contains("LabelCoin: 10000", screen);
		Assert.Contains("LabelDiamond: 20", screen);

		// Escape on the main menu opens a confirmation window rather than quitting at once.
		Do("key escape");
		Assert.True(Until(() => Shown("AffirmPanel")));

		// The switch is turned off before Quit. Boot resets the game's statics, so the assertion
		// after the restart checks the value the game read back.
		GlobalVariables.RUNGAME_SOUND = false;
		Program.Quit();
		Boot(true);
		Assert.False(GlobalVariables.RUNGAME_SOUND);
	}

	[Fact]
	public void TablesReadTheSameUnderACommaDecimalLocale()
	{
		CultureInfo before = CultureInfo.CurrentCulture;
		// The culture is cloned from the invariant one so only the separators change. A table
		// parse that followed the current culture would misread a decimal point.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try
		{
			Boot(true);
			Do("tap Button_Login");
			Assert.True(Until(() => Shown("MainPanel")), Screen());
			Assert.Equal(1.5f, Proxy<SkillProxy>().GetSkillData(1201).resultNum);
		}
		finally
		{
			// The culture is restored in finally, so a failed assertion does not leave the comma
			// culture to later tests.
			CultureInfo.CurrentCulture = before;
		}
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
		Assert.True(Until(() => Shown("MainPanel")), Screen());
		Assert.NotEqual(0L, Proxy<RoleProxy>().GetRoleData.id);

		// An error reply (900) shows its tip: unlocking the second hero costs more diamonds than a new role has.
		GlobalFunctions.SendMsg("1017", (short)2);
		Assert.True(Until(() => Screen().Contains("Not enough diamonds.")), Screen());
	}

	[Fact]
	public void WithoutAServerTheWaitEndsInTheOfflineFallback()
	{
		// Binding port 0 and stopping again yields a loopback port that nothing listens on, so the
		// login gets no answer.
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Boot(false, port);
		Do("tap Button_Login");
		Assert.True(Until(() => Screen().Contains("The server does not answer")), Screen());
		Do("wait 0.5");
		Do("tap BtnOk");
		// OK sets the game offline and returns to the login window. The second login then reaches
		// the main menu with an offline role, and the wait window is gone.
		Assert.True(Until(() => GlobalVariables.beOffline && Shown("LoginPanel")), Screen());
		Do("tap Button_Login");
		Assert.True(Until(() => Shown("MainPanel") && Screen().Contains("LabelRoleName: Hero 1") && !Shown("WaitPanel")), Screen());
	}
}
