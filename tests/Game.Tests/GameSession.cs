using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Starts the game from its own Main, as the player does, in a fresh engine with the game's statics as they
// were before the first start, so that every test begins from the login window.
public abstract class GameSession : IDisposable
{
	static List<Action> s_Restore;

	System.Diagnostics.Process m_Server;

	/// <summary>The port of the server stand-in that StartServer started.</summary>
	protected int ServerPort;

	protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "gamesave-" + Guid.NewGuid().ToString("N"));

	protected Main Boot(bool offline, int port = 9901)
	{
		RestoreStatics();
		Host.Reset();
		Application.persistentDataPath = SaveDir;
		Main main = Program.Start(offline, port);
		Program.Settle(0.2f);
		Host.RunUntil(() => Shown("LoginPanel"), 10f);
		return main;
	}

	/// <summary>Starts the server stand-in on a free loopback port and returns the port.</summary>
	protected int StartServer(params string[] options)
	{
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ServerPort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("dotnet");
		foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "GameServer.dll"), "--port", port.ToString(), "--data", Application.dataPath }.Concat(options))
		{
			start.ArgumentList.Add(arg);
		}
		start.RedirectStandardOutput = true;
		m_Server = System.Diagnostics.Process.Start(start);
		System.Threading.Tasks.Task<string> line = null;
		while (line == null || !line.Result.StartsWith("listening"))
		{
			line = m_Server.StandardOutput.ReadLineAsync();
			Xunit.Assert.True(line.Wait(TimeSpan.FromSeconds(30)) && line.Result != null, "the server stand-in did not start listening within 30 s");
		}
		System.Threading.Tasks.Task.Run(() => m_Server.StandardOutput.ReadToEnd());
		return port;
	}

	/// <summary>Starts the server stand-in (by default with --skip-guide), starts the game, logs in and waits for the
	/// main menu's buttons to take taps (a window's handlers are added in its Start, on the next frame), or for the
	/// intro comic that a new account without --skip-guide plays instead.</summary>
	protected RoleData LogIn(params string[] serverOptions)
	{
		Boot(false, StartServer(serverOptions.Length > 0 ? serverOptions : new[] { "--skip-guide" }));
		Do("tap Button_Login");
		Xunit.Assert.True(Until(() => Shown("MainPanel") && Shown("TopBarPanel") || GlobalVariables.InGuideAni), Screen());
		Do("wait 1");
		return Proxy<RoleProxy>().GetRoleData;
	}

	/// <summary>Logs in with five stages passed, opens the sixth, 30106, from the lobby and taps its Go.</summary>
	protected void GoFromTheLobbyIntoStage30106()
	{
		LogIn("--skip-guide", "--passed", "5");
		Tap("StageMode", () => Shown("UI_StageZonePanel"));
		Tap("301", () => Shown("UI_StageListPanel"));
		Tap("30106", () => Shown("AdventurePreparePanel"));
		Do("tap ctrl_ButtonGo");
	}

	/// <summary>Runs one player command (tap NAME, press, key escape, wait S...); a tap, drag or type fails the test when
	/// its object is not there, after waiting for it as for a reply, and comes a frame later, as a player's would (a
	/// window adds its handlers in its Start, on the frame after it opens).</summary>
	protected void Do(string command)
	{
		string[] words = command.Split(' ');
		string name = words[0] == "tap" || words[0] == "drag" || words[0] == "type" ? words[1] : null;
		if (name != null)
		{
			Xunit.Assert.True(Until(() => Active(name)), "no active object named " + name + " in\n" + Screen());
			Program.Settle(Host.FrameTime);
		}
		Program.Run(command);
	}

	/// <summary>Taps the object of that name or path and waits for what the tap should bring.</summary>
	protected void Tap(string name, Func<bool> done, float seconds = 30f)
	{
		Do("tap " + name);
		Xunit.Assert.True(Until(done, seconds), Screen());
	}

	protected static bool Shown(string window)
	{
		GameObject root = GameObject.Find("UI Root");
		return root != null && root.GetComponentsInChildren<BaseWindow>(false).Any(w => w.name == window);
	}

	/// <summary>Whether an active object of that name or path is there.</summary>
	protected static bool Active(string path)
	{
		return GameObject.Find(path) != null;
	}

	protected static string Screen()
	{
		return Program.Screen();
	}

	protected static T Proxy<T>() where T : PureMVC.Interfaces.IProxy
	{
		return GlobalFunctions.GetProxy<T>();
	}

	/// <summary>Runs frames, paced against the clock, until the condition holds or the time is up (by default a
	/// budget that a server reply or a scene load meets on a loaded machine).</summary>
	protected static bool Until(Func<bool> done, float seconds = 30f)
	{
		for (float t = 0f; t < seconds; t += 0.1f)
		{
			if (done())
			{
				return true;
			}
			Program.Settle(0.1f);
		}
		return done();
	}

	/// <summary>Boots offline, logs in, lets the action set up the role and starts the practice run (ExciseMode)
	/// until the hero runs on the ground.</summary>
	protected Main StartRun(Action beforeRun = null)
	{
		Main main = Boot(true);
		Do("tap Button_Login");
		Xunit.Assert.True(Until(() => Shown("MainPanel")), Screen());
		if (beforeRun != null)
		{
			beforeRun();
		}
		Do("tap ExciseMode");
		Xunit.Assert.True(Until(() => Hero.GetInstance() != null && Hero.GetInstance().IsGround() && Proxy<EndlessProxy>().MoveDis > 0), Screen());
		return main;
	}

	static Enemy[] Enemies { get { return GameObject.Find("Level_Root/EnemyRoot").GetComponentsInChildren<Enemy>(); } }

	/// <summary>Creates enemy 1 on the ground at x and returns it.</summary>
	protected static Enemy Spawn(float x)
	{
		int before = Enemies.Length;
		GlobalFunctions.SendNotification("CREATE_ENEMY", new CreateEnemyData { enemyId = 1, createPos = new Vector3(x, -300f, 0f) });
		Xunit.Assert.True(Until(() => Enemies.Length > before, 2f));
		return Enemies.First(e => Mathf.Abs(e.transform.position.x - x) < 1f);
	}

	/// <summary>Plays the run as a player does until the condition holds: from the ground it jumps a pit or a bridge
	/// without floor just ahead and an enemy on the ground a little further on, and in a fall (or on a mount) it jumps
	/// again while a gap is still below or just ahead.</summary>
	protected bool PlayUntil(Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds && !done(); t += 0.05f)
		{
			Hero hero = Hero.GetInstance();
			GameObject level = GameObject.Find("Level_Root");
			if (hero != null && !hero.IsDead() && level != null)
			{
				Vector3 at = hero.transform.position;
				float gap = level.GetComponentsInChildren<Collider>(false).Where(c => c.GetComponent<DeadLineTrigger>() != null || c.isTrigger && c.GetComponent<Bridge>() != null)
					.Select(c => c.bounds.min.x - at.x).Where(d => d > -100f).DefaultIfEmpty(9999f).Min();
				float foe = level.GetComponentsInChildren<Enemy>(false).Where(e => !e.IsDead() && e.transform.position.y < at.y + 100f)
					.Select(e => e.transform.position.x - at.x).Where(d => d > 0f).DefaultIfEmpty(9999f).Min();
				if (at.y <= -299f ? gap > 0f && gap < 100f || foe > 120f && foe < 260f : at.y < -200f && gap < 60f)
				{
					Do("press");
					Do("release");
				}
			}
			Program.Settle(0.05f);
		}
		return done();
	}

	// The game keeps its singletons and registries in statics: put them back as a new process has them before
	// each start (values as initialised, collections emptied, singletons made anew).
	static void RestoreStatics()
	{
		if (s_Restore == null)
		{
			s_Restore = new List<Action>();
			Record(typeof(Singleton<QueueLoader>));
			Record(typeof(Singleton<ResourceManager>));
			Record(typeof(Singleton<TimeInfoManager>));
			foreach (Assembly asm in new[] { typeof(Main).Assembly })
			{
				foreach (Type type in asm.GetTypes().Where(t => !t.IsGenericTypeDefinition && !t.Name.Contains("<")))
				{
					Record(type);
					if (type.BaseType != null && type.BaseType.IsGenericType && !type.BaseType.ContainsGenericParameters)
					{
						Record(type.BaseType);
					}
				}
			}
		}
		foreach (Action restore in s_Restore)
		{
			restore();
		}
	}

	static void Record(Type type)
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
		foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			if (field.IsLiteral || field.IsInitOnly)
			{
				continue;
			}
			object value = field.GetValue(null);
			if (value is IDictionary || value is IList || (value != null && value.GetType().GetMethod("Clear", Type.EmptyTypes) != null && !(value is UnityEngine.Object)))
			{
				MethodInfo clear = value.GetType().GetMethod("Clear", Type.EmptyTypes);
				s_Restore.Add(() => { field.SetValue(null, value); clear.Invoke(value, null); });
			}
			else
			{
				object start = field.FieldType.IsValueType || value is string ? value : null;
				s_Restore.Add(() => field.SetValue(null, start));
			}
		}
	}

	public void Dispose()
	{
		Host.Reset();
		if (m_Server != null)
		{
			m_Server.Kill();
		}
		if (Directory.Exists(SaveDir))
		{
			Directory.Delete(SaveDir, true);
		}
	}
}
