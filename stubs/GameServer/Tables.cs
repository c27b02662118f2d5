// Stand-in for the game's server (not available): reads the client's tab-separated tables (first line the
// column names, first column the id) so that prices, rewards and costs are the ones the client shows.
using System.Collections.Generic;
using System.IO;

class Tables
{
	readonly string dir;
	readonly Dictionary<string, List<Dictionary<string, string>>> cache = new Dictionary<string, List<Dictionary<string, string>>>();
	public Tables(string dir) { this.dir = dir; }

	public List<Dictionary<string, string>> this[string name]
	{
		get
		{
			List<Dictionary<string, string>> rows;
			if (cache.TryGetValue(name, out rows)) return rows;
			rows = new List<Dictionary<string, string>>();
			string path = dir == null ? null : Path.Combine(dir, name);
			if (path != null && File.Exists(path))
			{
				string[] lines = File.ReadAllLines(path);
				string[] head = lines.Length > 0 ? lines[0].Split('\t') : new string[0];
				for (int i = 1; i < lines.Length; i++)
				{
					if (lines[i].Trim().Length == 0) continue;
					string[] cells = lines[i].Split('\t');
					Dictionary<string, string> row = new Dictionary<string, string>();
					for (int j = 0; j < head.Length && j < cells.Length; j++) row[head[j].Trim()] = cells[j].Trim();
					row["#id"] = cells[0].Trim();
					rows.Add(row);
				}
			}
			cache[name] = rows;
			return rows;
		}
	}

	public Dictionary<string, string> Row(string name, int id)
	{
		string key = id.ToString();
		return this[name].Find(r => r["#id"] == key);
	}

	public static int I(Dictionary<string, string> row, string col)
	{
		string s;
		int v;
		return row != null && row.TryGetValue(col, out s) && int.TryParse(s, out v) ? v : 0;
	}

	public static string S(Dictionary<string, string> row, string col)
	{
		string s;
		return row != null && row.TryGetValue(col, out s) ? s : "";
	}

	public int Public(int id, int fallback)
	{
		Dictionary<string, string> r = Row("Public_config", id);
		return r == null ? fallback : I(r, "value");
	}

	// The client's data folder: walk up from the working directory to the first one holding it.
	public static string Find()
	{
		string rel = Path.Combine("002_PureMVC", "Data", "ClientRes", "StandaloneWindows", "text");
		for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
		{
			if (Directory.Exists(Path.Combine(d.FullName, rel))) return Path.Combine(d.FullName, rel);
		}
		return null;
	}
}
