/*
 * Runs the game from a console: registers the scenes, loads scene 0 and runs one frame so its
 * behaviours start and draw, then reads one command per line until input ends or the game quits.
 * Run dispatches on the first word and acts through Player or on objects found by name, and most
 * commands that change the scene end with Step. Debug.Log lines print as they come through
 * Player.OnLog, and an exception from a command prints an error line without stopping the loop.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: builds the scenes, loads scene 0, runs a frame, then takes typed commands from
/// standard input, one a line, and prints each Debug.Log line as it comes.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		// Set before Load, so lines logged by Awake while the scene is being built are printed
		// too.
		Player.OnLog = Console.WriteLine;
		Player.Load(0);
		Player.Frame();
		string line;
		// Quit is tested before reading, so a command that quits ends the loop at once.
		while (!Player.Quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try { Run(words[0], words.Skip(1).ToArray()); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		if (Player.Quit) Console.WriteLine("Application.Quit");
	}

	static void Run(string command, string[] args)
	{
		string rest = string.Join(" ", args);
		switch (command)
		{
			case "frames":
				// For example "frames 3" runs three frames, or fewer if one of them quits.
				for (int i = int.Parse(args[0]); i > 0 && !Player.Quit; i--) Player.Frame();
				break;
			case "press":
				// Rest keeps all the words, so names with spaces work. A dfControl of that name
				// wins over an OnGUI button on the last drawn screen.
				var control = Named(rest)?.GetComponent<dfControl>();
				if (control != null) control.OnMouseDown(new dfMouseEventArgs(control));
				else if (Player.OnScreen(rest)) Player.Press(rest);
				else { Console.WriteLine("no button " + rest + " on screen"); return; }
				Step();
				break;
			case "key":
				Player.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				Step();
				break;
			case "axis":
				// The last word is the value and the words before it are the axis name, so "axis
				// Mouse X 0.5" sets "Mouse X" to 0.5.
				Player.SetAxis(string.Join(" ", args.Take(args.Length - 1)), Number(args.Last()));
				break;
			case "load":
				int index;
				if (int.TryParse(rest, out index)) Application.LoadLevel(index);
				else Application.LoadLevel(rest);
				Step();
				break;
			case "send":
				// A third word goes as the message's value, which Send converts from text to the
				// receiver's parameter type.
				if (args.Length > 2) Find(args[0]).SendMessage(args[1], args[2]);
				else Find(args[0]).SendMessage(args[1], SendMessageOptions.RequireReceiver);
				break;
			case "collide":
				Player.Collide(Find(args[0]), Find(args[1]));
				break;
			case "move":
				Find(args[0]).transform.position = new Vector3(Number(args[1]), Number(args[2]), Number(args[3]));
				break;
			case "destroy":
				// What a weapon does to what it kills.
				UnityEngine.Object.Destroy(Find(rest));
				Step();
				break;
			case "screen":
				foreach (string s in Player.Screen) Console.WriteLine(s);
				break;
			case "show":
				Show(Find(rest));
				break;
			case "objects":
				foreach (var g in Player.Objects.Where(g => g.activeInHierarchy))
					Console.WriteLine(g.name + " [" + g.tag + "] " + g.transform.position);
				break;
			case "prefs":
				foreach (var p in Player.Prefs.OrderBy(p => p.Key)) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			default:
				Console.WriteLine("unknown command " + command);
				break;
		}
	}

	// A frame; when it loaded a level, one more, so the new scene has started and drawn.
	static void Step()
	{
		// Skipped after a quit. The second frame gives the new scene's Start and OnGUI a run.
		if (Player.Frame() && !Player.Quit) Player.Frame();
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Named(string name)
	{
		// Active objects sort first, since false orders before true. Gives null when no object has
		// the name.
		return Player.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
	}

	static GameObject Find(string name)
	{
		GameObject g = Named(name);
		if (g == null) throw new ArgumentException("no object " + name);
		return g;
	}

	static void Show(GameObject g)
	{
		var animation = g.GetComponent<Animation>();
		Console.WriteLine(g.name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", tag " + g.tag
			+ ", position " + g.transform.position + ", rotation " + g.transform.rotation.eulerAngles
			+ (animation != null ? ", animation " + animation.clip : ""));
		foreach (var c in g.GetComponents<Component>().Where(c => !(c is Transform)))
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(" ",
				c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + "=" + Value(f.GetValue(c)))));
	}

	static string Value(object v)
	{
		if (v is UnityEngine.Object o && !o) return "null";
		// For example 0.333 shows as 0.33 and 2 as 2.
		if (v is float f) return f.ToString("0.##", CultureInfo.InvariantCulture);
		if (v is Array a) return "[" + a.Length + "]";
		return v == null ? "null" : v.ToString();
	}
}
