using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

// A fresh run of the game in a temporary prefs folder, with every scene registered.
public abstract class GameTest : IDisposable
{
	protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(Prefs);
		NewProcess();
		Scenes.Setup(Prefs);
	}

	// The game's static state as a new process has it (the tests share one process):
	// each type's static fields cleared and its static initializer run again.
	static void NewProcess()
	{
		foreach (Type type in typeof(Global).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters)
				continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, null);
			if (type.TypeInitializer != null)
			{
				DynamicMethod rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
	}

	// A later start of the game: the same prefs, a new process.
	protected void Restart()
	{
		PlayerPrefs.Save();
		NewProcess();
		Scenes.Setup(Prefs);
	}

	protected static int Silver { get { return (int)Unibiller.GetCurrencyBalance("NormalCoins"); } }
	protected static int Gold { get { return (int)Unibiller.GetCurrencyBalance("GoldCoins"); } }

	// Runs `seconds` and asserts that no script threw.
	protected static void Run(float seconds)
	{
		Host.Run(seconds);
		NoExceptions();
	}

	protected static void NoExceptions()
	{
		Xunit.Assert.True(Host.Exceptions.Count == 0, string.Join("\n", Host.Exceptions));
	}

	public void Dispose()
	{
		Host.Reset(null);
		Directory.Delete(Prefs, true);
	}
}
