// The start (stubs/Player): a short console host doing Unity's part and no more. It registers scene 0 (one
// GameObject with GameFrameWork), builds it, runs frames and carries out the player's commands, one a line.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
	readonly StringBuilder output = new StringBuilder();
	int errorsShown;

	public bool HasQuit { get { return Engine.HasQuit; } }

	public Host()
	{
		Engine.Reset();
		Engine.OnLog = line => output.AppendLine(line);
		SceneManager.Register(0, () => new GameObject("GameFrameWork").AddComponent<GameFrameWork>());
		SceneManager.LoadScene(0);
		Engine.Step();
	}

	// Carries out one command and returns what it printed.
	public string Run(string line)
	{
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return Flush();
		switch (word[0])
		{
			case "click":
				if (!Engine.Click(Engine.FindPath(word[1])))
					output.AppendLine("not on screen: " + word[1]);
				Engine.Step();
				break;
			case "tap":
				int count = word.Length > 1 ? int.Parse(word[1]) : 1;
				for (int i = 0; i < count; i++)
				{
					Engine.Tap(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
					Engine.Step();
					Engine.Step();
				}
				break;
			case "drag":
				if (!Engine.Drag(Engine.FindPath(word[1]), new Vector2(Number(word[2]), Number(word[3]))))
					output.AppendLine("not dragged: " + word[1]);
				Engine.Step();
				break;
			case "send":
				GameObject receiver = Engine.FindPath(word[1]);
				if (receiver == null)
					output.AppendLine("no object: " + word[1]);
				else
					receiver.SendMessage(word[2]);
				Engine.Step();
				break;
			case "wait":
				Engine.Run(Number(word[1]));
				break;
			case "show":
				Show(word.Length > 1 ? word[1] : null);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				output.AppendLine("unknown command: " + word[0]);
				break;
		}
		return Flush();
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// path: text, for each active Text under the path (the whole screen without one); a path not on screen says so.
	void Show(string path)
	{
		foreach (GameObject root in path == null ? Engine.Roots.ToArray() : new[] { Engine.FindPath(path) })
		{
			if (root == null || !root.activeInHierarchy)
			{
				if (path != null)
					output.AppendLine("not on screen: " + path);
				continue;
			}
			foreach (Text text in root.GetComponentsInChildren<Text>())
				output.AppendLine(PathOf(text.transform) + ": " + text.text.Replace("\n", "\\n"));
		}
	}

	public static string PathOf(Transform transform)
	{
		return transform.parent == null ? transform.name : PathOf(transform.parent) + "/" + transform.name;
	}

	string Flush()
	{
		for (; errorsShown < Engine.Errors.Count; errorsShown++)
			output.AppendLine("error: " + Engine.Errors[errorsShown]);
		string text = output.ToString();
		output.Clear();
		return text;
	}
}
