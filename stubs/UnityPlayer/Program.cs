// Stand-in for the Unity player (the engine is not here): it builds the first scene's objects as the game
// expects them, runs the frames, and reads typed commands from standard input, one a line:
//   tap NAME [N] | drag NAME DX DY | type NAME TEXT | press | release | key escape | wait SECONDS | screen |
//   background on|off | quit
// tap NAME N taps the N-th (from 1) active match under UI Root, in the order that screen lists; without N, the first found.
// Option --offline sets Main.Offline. Main.ipaddress points the client at this machine (ServerIp.Local);
// option --port N sets another port of this machine for it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int port = Array.IndexOf(args, "--port");
		Start(args.Contains("--offline"), port < 0 ? 9901 : int.Parse(args[port + 1]));
		Settle(2f);
		string line;
		while ((line = Console.ReadLine()) != null && !Application.isQuitting)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line);
			if (!Run(line))
			{
				break;
			}
		}
		Quit();
		return 0;
	}

	/// <summary>The first scene: UI Root with its camera, UIController and StateStorage; the world camera with what
	/// follows the hero (CameraController, BackgroundManager, the SceneChecker view box, ScreenEffectManager); Main.</summary>
	public static Main Start(bool offline, int port = 9901)
	{
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<UIRoot>();
		GameObject uiCamera = new GameObject("Camera");
		uiCamera.transform.parent = uiRoot.transform;
		uiCamera.layer = LayerMask.NameToLayer("UI");
		uiCamera.AddComponent<Camera>();
		uiCamera.AddComponent<UICamera>();
		uiRoot.AddComponent<UIController>();
		uiRoot.AddComponent<StateStorage>();
		GameObject worldCamera = new GameObject("Main Camera");
		worldCamera.tag = "MainCamera";
		worldCamera.AddComponent<Camera>();
		CameraController follow = worldCamera.AddComponent<CameraController>();
		follow.offset = new Vector3(350f, 0f, -100f);
		follow.deadOffset = new Vector3(0f, 0f, -100f);
		worldCamera.AddComponent<BackgroundManager>().backgroundTarget = worldCamera.transform;
		GameObject checker = new GameObject("SceneChecker");
		checker.transform.parent = worldCamera.transform;
		BoxCollider view = checker.AddComponent<BoxCollider>();
		view.isTrigger = true;
		view.center = new Vector3(300f, 0f, 100f);
		view.size = new Vector3(2000f, 1400f, 100f);
		checker.AddComponent<Rigidbody>().isKinematic = true;
		checker.AddComponent<SceneChecker>();
		checker.AddComponent<MonsterChangeTrigger>();
		ScreenEffectManager effects = worldCamera.AddComponent<ScreenEffectManager>();
		GameObject black = new GameObject("BlackScreen");
		black.transform.parent = worldCamera.transform;
		effects.blackScreen = black.AddComponent<SpriteRenderer>();
		Main main = new GameObject("Main").AddComponent<Main>();
		main.Offline = offline;
		main.ipaddress = ServerIp.Local;
		main.testBlock = 0;
		main.preLoadCount = 0;
		main.inevitableCliff = false;
		Host.Frame();
		if (port != 9901)
		{
			GlobalFunctions.GetProxy<HttpProxy>().InitHttp(EnumHandler.GetDescription(ServerIp.Local).Replace(":9901/", ":" + port + "/"));
		}
		return main;
	}

	/// <summary>Runs one typed command; false when the player should stop.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
		case "tap":
			int nth;
			int space = arg.LastIndexOf(' ');
			GameObject target = space > 0 && int.TryParse(arg.Substring(space + 1), out nth) ? Nth(arg.Substring(0, space), nth) : GameObject.Find(arg);
			if (target == null)
			{
				Console.WriteLine("no active object named " + arg);
				break;
			}
			UICamera.Click(target);
			Settle(2f);
			break;
		case "drag":
			string[] drag = arg.Split(' ');
			GameObject dragged = GameObject.Find(drag[0]);
			if (dragged == null)
			{
				Console.WriteLine("no active object named " + drag[0]);
				break;
			}
			UICamera.Press(dragged, true);
			UICamera.Drag(dragged, new Vector2(float.Parse(drag[1], CultureInfo.InvariantCulture), float.Parse(drag[2], CultureInfo.InvariantCulture)));
			UICamera.Press(dragged, false);
			Settle(2f);
			break;
		case "type":
			string[] typed = arg.Split(new[] { ' ' }, 2);
			GameObject field = GameObject.Find(typed[0]);
			if (field == null || field.GetComponent<UIInput>() == null)
			{
				Console.WriteLine("no active input named " + typed[0]);
				break;
			}
			field.GetComponent<UIInput>().value = typed.Length > 1 ? typed[1] : "";
			break;
		case "press":
		case "release":
			bool down = words[0] == "press";
			Input.SetMouseButton(0, down);
			GameObject.Find("Main").SendMessage("OnPress", down, SendMessageOptions.DontRequireReceiver);
			Settle(0.1f);
			break;
		case "key":
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
			Input.SetKey(key, true);
			Host.Frame();
			Input.SetKey(key, false);
			Settle(2f);
			break;
		case "wait":
			Settle(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		case "screen":
			Console.Write(Screen());
			break;
		case "background":
			Host.SendToAll("OnApplicationPause", arg == "on");
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
		return !Application.isQuitting;
	}

	/// <summary>The n-th (from 1) active object under UI Root whose name, and its parents' names, end in the path.</summary>
	static GameObject Nth(string path, int n)
	{
		string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
		foreach (Transform t in GameObject.Find("UI Root").GetComponentsInChildren<Transform>(false))
		{
			Transform up = t;
			int i = parts.Length - 1;
			for (; i >= 0 && up != null && up.name == parts[i]; i--)
			{
				up = up.parent;
			}
			if (i < 0 && --n == 0)
			{
				return t.gameObject;
			}
		}
		return null;
	}

	/// <summary>The shown windows and the texts of their visible labels.</summary>
	public static string Screen()
	{
		System.Text.StringBuilder text = new System.Text.StringBuilder();
		foreach (BaseWindow window in GameObject.Find("UI Root").GetComponentsInChildren<BaseWindow>(false))
		{
			text.AppendLine("[" + window.name + "]");
			foreach (UILabel label in window.GetComponentsInChildren<UILabel>(false))
			{
				if (!string.IsNullOrEmpty(label.text))
				{
					text.AppendLine("  " + label.name + ": " + label.text);
				}
			}
		}
		return text.ToString();
	}

	/// <summary>Runs frames for the given game time, paced against the clock so that network replies can arrive.</summary>
	public static void Settle(float seconds)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		for (float t = 0f; t < seconds && !Application.isQuitting; t += Host.FrameTime)
		{
			Host.Frame();
			TimeSpan ahead = end.AddSeconds(t - seconds) - DateTime.UtcNow;
			if (ahead > TimeSpan.Zero)
			{
				System.Threading.Thread.Sleep(ahead);
			}
		}
	}

	public static void Quit()
	{
		Host.SendToAll("OnApplicationQuit", null);
	}
}
