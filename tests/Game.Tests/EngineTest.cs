using System;
using System.IO;
using UnityEngine;

// Base of the tests that share the engine's statics: a fresh engine and a data folder of their own.
public abstract class EngineTest : IDisposable
{
	protected readonly string DataDir;

	protected EngineTest()
	{
		Host.Reset();
		DataDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataDir);
		Application.dataPath = DataDir;
		Application.persistentDataPath = Path.Combine(DataDir, "persistent");
	}

	// Writes a file where ResourcePath looks for it: <data>/ClientRes/StandaloneWindows/<relative>.
	protected void WriteRes(string relative, string content)
	{
		string path = Path.Combine(DataDir, "ClientRes", "StandaloneWindows", relative);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, content);
	}

	public void Dispose()
	{
		Host.Reset();
		Directory.Delete(DataDir, true);
	}
}
