using System;
using UnityEngine;

// Starts the game at level 1 and reads a player's commands, one per line, from standard input.
public static class Program
{
	public static void Main()
	{
		GameHost.Start();
		Console.WriteLine("level " + Application.loadedLevel + " (type 'help' for the commands)");
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			Console.WriteLine(GameHost.Command(line));
		}
	}
}
