// The start (stubs/Player): reads the player's commands from standard input, one a line, and prints what they show.
// BEGGAR_DATA names the data folder (Application.persistentDataPath); a second run on it continues the saved game.
using System;

public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		Console.Write(host.Run(""));
		string line;
		while (!host.HasQuit && (line = Console.ReadLine()) != null)
			Console.Write(host.Run(line));
	}
}
