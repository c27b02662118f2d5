/*
 * Runs TimeInfoManager timers under TmActionPump, which calls ActionManager.Update every frame.
 * The test then checks the fire count, the spacing between fires, and that StopTimer ends a
 * repeating timer.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Pumps ActionManager every frame, as the game's Main.Update does.
public class TmActionPump : MonoBehaviour
{
	void Update()
	{
		ActionManager.Update();
	}
}

[Collection("engine")]
public class TimerTests : EngineTest
{
	[Fact]
	public void TimersFireTheirCountAndStopWhenStopped()
	{
		new GameObject("Pump").AddComponent<TmActionPump>();
		TimeInfoManager timers = Singleton<TimeInfoManager>.instance;
		List<float> fired = new List<float>();
		int ticks = 0;
		timers.AddTimer(0.1f, () => fired.Add(Time.time), 3);
		// A count of -1 repeats until stopped. One second at 0.05 s gives about 20 ticks, and the
		// range allows for frame steps.
		long endless = timers.AddTimer(0.05f, () => ticks++, -1);

		Host.RunFor(1f);
		Assert.Equal(3, fired.Count);
		for (int i = 1; i < fired.Count; i++)
		{
			Assert.True(fired[i] - fired[i - 1] >= 0.1f, "fired " + (fired[i] - fired[i - 1]) + "s apart");
		}
		Assert.InRange(ticks, 10, 20);

		timers.StopTimer(endless);
		int stoppedAt = ticks;
		Host.RunFor(0.5f);
		// The count is unchanged half a second after the stop.
		Assert.Equal(stoppedAt, ticks);
		Assert.Equal(3, fired.Count);
	}
}
