using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine, an empty player store in a file of its own, and no singleton left over
/// from another test.</summary>
public abstract class World : IDisposable
{
	protected World()
	{
		Environment.SetEnvironmentVariable("GAME_PREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs.json"));
		// No test reaches the server that the scripts name: a closed port on this machine answers.
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:9");
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		foreach (Type type in typeof(csBGMManager).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly && field.FieldType == type)
					field.SetValue(null, null);
	}

	public virtual void Dispose()
	{
		EngineHost.Reset();
	}
}
