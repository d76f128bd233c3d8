using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the player does: a fresh world, its own data folder, GameFrameWork through stubs/Player.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Each test gets its own folder, so one test's PlayerPrefs.json never reaches another.
	/// </summary>
	protected readonly string dataFolder = Directory.CreateTempSubdirectory("beggar").FullName;
	protected Host host;

	protected GameTest()
	{
		// Set before Start: persistentDataPath reads the variable on each use, and PlayerPrefs
		// reloads when the path changes. The variable is process-wide, so tests must run one at a
		// time.
		Environment.SetEnvironmentVariable("BEGGAR_DATA", dataFolder);
		Start();
	}

	// Starts (or restarts) the game on the data folder.
	protected string Start()
	{
		// The same seed on every start keeps the random draws, and so the asserted output, the
		// same.
		UnityEngine.Random.InitState(1);
		host = new Host();
		return Run("");
	}

	// Runs the player's commands; a logged error fails the test.
	protected string Run(params string[] lines)
	{
		string output = "";
		foreach (string line in lines)
			output += host.Run(line);
		Assert.DoesNotContain("error:", output);
		return output;
	}

	// A fresh game past its intro cartoon.
	protected void SkipIntro()
	{
		Run("click UIMgr/popupCartoon/btn_skip");
	}

	// What the output's "<kind>: …" lines say, e.g. the clips played ("sound: bg_main").
	protected static List<string> Printed(string output, string kind)
	{
		// The prefix is the kind plus ": ", so "sound" skips 5 + 2 = 7 characters.
		return output.Split('\n').Where(line => line.StartsWith(kind + ": ")).Select(line => line.Substring(kind.Length + 2).Trim()).ToList();
	}

	protected static string Text(string path)
	{
		return Engine.FindPath(path).GetComponent<Text>().text;
	}

	protected static bool Active(string path)
	{
		GameObject obj = Engine.FindPath(path);
		return obj != null && obj.activeInHierarchy;
	}

	protected static DataMgr Data { get { return DataMgr.Instance; } }

	// Dates as a phone set to Korean writes them ("2026. 12. 11. 오후 8:47:56"), made here: the machine may lack culture data.
	protected static CultureInfo KoreanDates()
	{
		// InvariantCulture is read-only; only its clone can take new patterns.
		CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		culture.DateTimeFormat.ShortDatePattern = "yyyy. MM. dd.";
		// "tt" puts the designator first, as in "오후 8:47:56".
		culture.DateTimeFormat.LongTimePattern = "tt h:mm:ss";
		culture.DateTimeFormat.PMDesignator = "오후";
		culture.DateTimeFormat.AMDesignator = "오전";
		return culture;
	}

	public void Dispose()
	{
		// Errors logged anywhere during the test fail it here, not only those in Run's output.
		Assert.Empty(Engine.Errors);
		Directory.Delete(dataFolder, true);
	}
}
