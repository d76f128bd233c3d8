// The start (stubs/Player): reads the player's commands from standard input, one a line, and prints what they show.
// BEGGAR_DATA names the data folder (Application.persistentDataPath); a second run on it continues the saved game.
// Input that ends without quit pauses the game (it saves) as a phone does when the player leaves it.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		Console.Write(host.Run(""));
		string line;
		while (!host.HasQuit && (line = Console.ReadLine()) != null)
			Console.Write(host.Run(line));
		// The input ended without quit: the player left the game, which a phone tells it as a pause.
		if (!host.HasQuit)
		{
			Engine.Pause(true);
			Console.Write(host.Run(""));
		}
	}
}
