// Stand-in for the game's server (not available): listens on http://127.0.0.1:PORT/logic/, reads each
// posted body as one request and answers one reply. Options: --port N (default 9901), --data DIR (the
// client's text tables or its data folder; by default found above the working directory), --skip-guide (new accounts
// start with the first-login guide done), --passed N (new accounts start with the first N stages won with 3 stars). Logs one line per request: id, role, reply id.
using System;
using System.IO;
using System.Net;

static class Program
{
	static int Main(string[] args)
	{
		int port = 9901;
		string data = null;
		bool skipGuide = false;
		int passed = 0;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
			else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else if (args[i] == "--skip-guide") skipGuide = true;
			else if (args[i] == "--passed" && i + 1 < args.Length) passed = int.Parse(args[++i]);
			else { Console.Error.WriteLine("usage: GameServer [--port N] [--data DIR] [--skip-guide] [--passed N]"); return 2; }
		}
		// --data may name the tables' folder or the client's data folder above it.
		foreach (string sub in new[] { Path.Combine("ClientRes", "StandaloneWindows", "text"), "text" })
			if (data != null && Directory.Exists(Path.Combine(data, sub))) data = Path.Combine(data, sub);
		data = data ?? Tables.Find();
		if (data == null || !Directory.Exists(data)) Console.Error.WriteLine("tables not found; prices and rewards are empty");
		Server server = new Server(new Tables(data)) { SkipGuide = skipGuide, Passed = passed };
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/logic/");
		listener.Start();
		Console.WriteLine("listening on http://127.0.0.1:" + port + "/logic, tables " + data);
		while (true)
		{
			HttpListenerContext ctx = listener.GetContext();
			byte[] reply;
			try
			{
				MemoryStream body = new MemoryStream();
				ctx.Request.InputStream.CopyTo(body);
				byte[] req = body.ToArray();
				long role;
				Reply r = server.Handle(req, out role);
				reply = r.Bytes;
				Console.WriteLine("req " + (req.Length >= 2 ? (short)(req[0] << 8 | req[1]) : 0) + " role " + role + " -> " + r.Id);
			}
			catch (Exception e)
			{
				Console.WriteLine("req failed: " + e.Message);
				reply = new Reply(900).Add(7046).Bytes;
			}
			ctx.Response.StatusCode = 200;
			ctx.Response.ContentType = "application/octet-stream";
			ctx.Response.ContentLength64 = reply.Length;
			ctx.Response.OutputStream.Write(reply, 0, reply.Length);
			ctx.Response.OutputStream.Close();
		}
	}
}
