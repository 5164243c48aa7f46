using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: plays the game from its first scene as the engine's player would. It sets the data
/// folders, installs the scene table, loads the splash scene and runs frames, driven by input lines
/// from a file or stdin:
///   wait N      run N frames
///   click PATH  click the active object at a scene path (Root/Child/Button), as a touch would;
///               NAME#N in a path is the N-th active object of that name among its siblings
///   tap X Y     touch the screen point (press one frame, release the next)
///   drag PATH DX DY  press the active object at a scene path, move the touch by DX DY screen pixels over
///               five frames (NGUI's OnPress, OnDrag), then release it
///   type PATH TEXT  type the text into the text field at a scene path, as the device's keyboard would
///   load SCENE  load the scene of that name (e.g. a test scene, which nothing in the game opens)
///   print       print the active objects as a tree, with the text of their labels
///   quit        stop
/// Lines that are blank or start with # are skipped. From a file or a redirected stdin the lines run
/// in order and only they run frames, so a run repeats exactly; from a terminal, frames run in real
/// time while no line is typed. The run ends when the input ends, on quit, or when the game quits.
/// Usage: Player [--data DIR] [INPUT_FILE]   (DIR: persistentDataPath, default ./player-data)
/// </summary>
public static class Program
{
	private static int frames;

	public static int Main(string[] args)
	{
		string dataDir = "player-data";
		string inputFile = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length)
			{
				dataDir = args[++i];
			}
			else if (inputFile == null && !args[i].StartsWith("--"))
			{
				inputFile = args[i];
			}
			else
			{
				Console.Error.WriteLine("Usage: Player [--data DIR] [INPUT_FILE]");
				return 2;
			}
		}

		string persistentDataPath = Path.GetFullPath(dataDir);
		string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		Directory.CreateDirectory(persistentDataPath);
		EngineHost.SetDataPaths(persistentDataPath, streamingAssetsPath);
		Console.WriteLine("Player: persistentDataPath " + persistentDataPath);
		Console.WriteLine("Player: streamingAssetsPath " + streamingAssetsPath);

		SceneTable.Install();
		EngineHost.LoadScene(SceneRegistry.SplashScene.ToString());

		if (inputFile != null)
		{
			using (StreamReader reader = File.OpenText(inputFile))
			{
				RunScript(reader);
			}
		}
		else if (Console.IsInputRedirected)
		{
			RunScript(Console.In);
		}
		else
		{
			RunLive();
		}
		Console.WriteLine("Player: stopped after " + frames + " frames");
		return 0;
	}

	/// <summary>
	/// Runs the lines in order; only the commands run frames.
	/// </summary>
	private static void RunScript(TextReader reader)
	{
		string line;
		while (!EngineHost.quitRequested && (line = reader.ReadLine()) != null)
		{
			if (!Execute(line))
			{
				return;
			}
		}
	}

	/// <summary>
	/// Runs frames in real time, and each line as it is typed, until the input ends.
	/// </summary>
	private static void RunLive()
	{
		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread readerThread = new Thread(() =>
		{
			string typed;
			while ((typed = Console.In.ReadLine()) != null)
			{
				lines.Add(typed);
			}
			lines.CompleteAdding();
		});
		readerThread.IsBackground = true;
		readerThread.Start();

		Stopwatch clock = Stopwatch.StartNew();
		double nextFrame = 0;
		while (!EngineHost.quitRequested && !lines.IsCompleted)
		{
			string line;
			if (lines.TryTake(out line))
			{
				if (!Execute(line))
				{
					return;
				}
				continue;
			}
			int wait = (int)((nextFrame - clock.Elapsed.TotalSeconds) * 1000);
			if (wait > 0)
			{
				if (lines.TryTake(out line, wait))
				{
					if (!Execute(line))
					{
						return;
					}
				}
				continue;
			}
			RunFrames(1);
			nextFrame = clock.Elapsed.TotalSeconds + EngineHost.frameStep;
		}
	}

	/// <summary>
	/// Runs one input line; false on quit.
	/// </summary>
	private static bool Execute(string line)
	{
		string text = line.Trim();
		if (text.Length == 0 || text.StartsWith("#"))
		{
			return true;
		}
		Console.WriteLine("> " + text + "   [frame " + frames + "]");
		int space = text.IndexOf(' ');
		string command = space < 0 ? text : text.Substring(0, space);
		string argument = space < 0 ? string.Empty : text.Substring(space + 1).Trim();
		switch (command)
		{
			case "wait":
				int count;
				if (int.TryParse(argument, NumberStyles.Integer, CultureInfo.InvariantCulture, out count) && count >= 0)
				{
					RunFrames(count);
				}
				else
				{
					Console.WriteLine("Player: wait needs a number of frames");
				}
				return true;
			case "click":
				Click(argument);
				return true;
			case "tap":
				Tap(argument);
				return true;
			case "drag":
				Drag(argument);
				return true;
			case "type":
				Type(argument);
				return true;
			case "load":
				// Loads a scene by its name, as a developer opens a test scene.
				EngineHost.LoadScene(argument);
				return true;
			case "print":
				foreach (GameObject root in EngineHost.GetRootObjects())
				{
					Print(root.transform, 0);
				}
				return true;
			case "quit":
				return false;
			default:
				Console.WriteLine("Player: unknown command '" + command + "' (wait N, click PATH, tap X Y, drag PATH DX DY, type PATH TEXT, load SCENE, print, quit)");
				return true;
		}
	}

	private static void RunFrames(int count)
	{
		for (int i = 0; i < count && !EngineHost.quitRequested; i++)
		{
			frames++;
			try
			{
				EngineHost.RunFrame();
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogException(e);
			}
		}
	}

	/// <summary>
	/// Clicks the active object at the path, then runs a frame so that what it asked for happens.
	/// </summary>
	private static void Click(string path)
	{
		GameObject target = Find(path);
		if (target == null)
		{
			Console.WriteLine("Player: no active object at " + path);
			return;
		}
		if (!UICamera.Click(target))
		{
			Console.WriteLine("Player: click refused by " + path + " (input blocked, or its collider or button disabled)");
			return;
		}
		RunFrames(1);
	}

	/// <summary>
	/// A drag from the active object at the path (the path has no spaces) by the screen distance DX DY.
	/// </summary>
	private static void Drag(string argument)
	{
		string[] parts = argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		Vector2 distance;
		if (!TryParsePoint(parts, 1, out distance))
		{
			Console.WriteLine("Player: drag needs a path and a screen distance DX DY");
			return;
		}
		if (!Drag(Find(parts[0]), distance))
		{
			Console.WriteLine("Player: drag refused at " + parts[0] + " (no active object, input blocked, or its collider or button disabled)");
		}
	}

	/// <summary>
	/// A finger on the object: pressed for a frame, moved by the screen distance in five steps of a frame each,
	/// released, then a frame so that what it asked for happens. False (nothing done) when the touch cannot reach it.
	/// </summary>
	public static bool Drag(GameObject target, Vector2 distance)
	{
		if (!UICamera.Press(target))
		{
			return false;
		}
		RunFrames(1);
		for (int i = 0; i < 5; i++)
		{
			UICamera.Drag(distance / 5f);
			RunFrames(1);
		}
		UICamera.Release();
		RunFrames(1);
		return true;
	}

	/// <summary>
	/// The keyboard's text put in the text field at the path (the path has no spaces), then a frame.
	/// </summary>
	private static void Type(string argument)
	{
		int space = argument.IndexOf(' ');
		string path = space < 0 ? argument : argument.Substring(0, space);
		GameObject target = Find(path);
		UIInput input = target != null ? target.GetComponent<UIInput>() : null;
		if (input == null)
		{
			Console.WriteLine("Player: no active text field at " + path);
			return;
		}
		input.value = space < 0 ? string.Empty : argument.Substring(space + 1);
		RunFrames(1);
	}

	private static void Tap(string argument)
	{
		Vector2 point;
		if (!TryParsePoint(argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), 0, out point))
		{
			Console.WriteLine("Player: tap needs a screen point X Y");
			return;
		}
		Tap(point);
	}

	/// <summary>
	/// A touch at the screen point: pressed for one frame, released the next.
	/// </summary>
	public static void Tap(Vector2 point)
	{
		Input.mousePosition = point;
		Input.touches = new[] { new Touch { fingerId = 0, position = point } };
		Input.SetMouseButton(0, true);
		RunFrames(1);
		Input.touches = new Touch[0];
		Input.SetMouseButton(0, false);
		RunFrames(1);
	}

	/// <summary>
	/// The two numbers X Y that end the line's parts from index at (a screen point or distance); false when they are not.
	/// </summary>
	private static bool TryParsePoint(string[] parts, int at, out Vector2 point)
	{
		float x = 0f;
		float y = 0f;
		bool parsed = parts.Length == at + 2 && float.TryParse(parts[at], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(parts[at + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
		point = new Vector2(x, y);
		return parsed;
	}

	/// <summary>
	/// The active object at a path of names from a root object (the first match that goes all the way).
	/// A name NAME#N stands for the N-th active object of that name among its siblings (N from 1).
	/// </summary>
	private static GameObject Find(string path)
	{
		string[] names = path.Trim('/').Split('/');
		return FindAmong(new List<GameObject>(EngineHost.GetRootObjects()).ConvertAll(go => go.transform), names, 0);
	}

	/// <summary>
	/// The first of the objects that matches names[index] and has the rest of the path below it.
	/// </summary>
	private static GameObject FindAmong(List<Transform> objects, string[] names, int index)
	{
		string name = names[index];
		int nth = 0;
		int hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out nth) && nth > 0)
		{
			name = name.Substring(0, hash);
		}
		else
		{
			nth = 0;
		}
		int seen = 0;
		foreach (Transform t in objects)
		{
			if (!t.gameObject.activeInHierarchy || t.name != name || (nth > 0 && ++seen != nth))
			{
				continue;
			}
			if (index == names.Length - 1)
			{
				return t.gameObject;
			}
			List<Transform> children = new List<Transform>();
			for (int i = 0; i < t.childCount; i++)
			{
				children.Add(t.GetChild(i));
			}
			GameObject found = FindAmong(children, names, index + 1);
			if (found != null || nth > 0)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// Prints an active object and its active children, indented, with the text of its labels.
	/// </summary>
	private static void Print(Transform t, int depth)
	{
		if (!t.gameObject.activeInHierarchy)
		{
			return;
		}
		string line = new string(' ', depth * 2) + t.name;
		foreach (UILabel label in t.GetComponents<UILabel>())
		{
			line += " \"" + label.text + "\"";
		}
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++)
		{
			Print(t.GetChild(i), depth + 1);
		}
	}
}
