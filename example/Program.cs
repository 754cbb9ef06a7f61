using System;

// The start: boots the game from its first scene to the main menu and prints what the menu shows.
// The prefs are kept in a folder beside the program (or the folder given), so a later run goes on from them.
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Setup(args.Length > 0 ? args[0] : null);
		Scenes.Boot(Console.WriteLine);
		foreach (string line in UnityEngine.Host.Log)
			if (line.StartsWith("Exception"))
				Console.WriteLine(line);
	}
}
