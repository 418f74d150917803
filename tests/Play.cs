using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the host as a player would, each time in a data folder of its own.
public static class Play
{
	public static string NewDataFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	// A run of the program in the data folder given (a new one when null), up to the main menu.
	public static string Start(string dataFolder = null)
	{
		dataFolder ??= NewDataFolder();
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataFolder);
		GameHost.Start();
		GameHost.Frames(200);
		return dataFolder;
	}

	public static string Do(string command)
	{
		string output = GameHost.Command(command);
		Assert.DoesNotContain("error:", output);
		return output;
	}

	public static iGUI.iGUIElement El(string name) { return GameHost.Find(name); }
}
