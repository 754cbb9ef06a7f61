using System;
using System.IO;
using UnityEngine;

// A fresh run of the game in a temporary prefs folder, with every scene registered.
public abstract class GameTest : IDisposable
{
	protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(Prefs);
		Scenes.Setup(Prefs);
	}

	// A later start of the game: the same prefs, a new process.
	protected void Restart()
	{
		PlayerPrefs.Save();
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
