// The base of every test: the game keeps its state in static fields, so each test starts from a
// fresh engine, the game's statics at their first values and a save folder of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	static Dictionary<FieldInfo, object> firstValues;
	protected readonly string saveDir;

	protected GameTest()
	{
		firstValues ??= typeof(MotoState).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly)
			.ToDictionary(f => f, f => Copy(f.GetValue(null)));
		EngineDriver.Reset();
		RestoreStatics();
		Services.Requests.Clear();
		saveDir = Path.Combine(Path.GetTempPath(), "moto-tests", Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = saveDir;
		EngineDriver.Seed(1);
		Scenes.RegisterAll();
	}

	static object Copy(object value) => value is Array a ? a.Clone() : value;

	/// <summary>Puts every static field of the game back to its first value, as a new run of the app has it.</summary>
	protected static void RestoreStatics()
	{
		foreach (var pair in firstValues) pair.Key.SetValue(null, Copy(pair.Value));
	}

	public void Dispose()
	{
		EngineDriver.Reset();
		try { Directory.Delete(saveDir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
	}
}
