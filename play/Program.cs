// The start: does the host's part that Unity does for the scripts. It registers the scenes, loads "Menu", and
// reads one command a line, printing after each what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Game
{
	public const string Commands = "commands: click NAME, press NAME, release, wait SECONDS, key escape, type TEXT, quit";
	readonly Dictionary<GameObject, string[]> seen = new Dictionary<GameObject, string[]>();
	int loads, ads;
	string buttons = "";

	/// <summary>A screen size such as "1024x768"; loads "Menu" and runs its first frame.</summary>
	public Game(string screen = "1280x720")
	{
		string[] size = screen.Split('x');
		Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
		Scenes.Register();
		// LoadLevel only marks the scene: the first frame swaps it in at its end, and the second
		// runs the new scripts' Start, Update and OnGUI, so the first report already shows their
		// work.
		Application.LoadLevel("Menu");
		Engine.Frame();
		Engine.Frame();
	}

	public static void Main(string[] args)
	{
		var game = new Game(args.Length > 0 ? args[0] : "1280x720");
		Console.WriteLine(Commands);
		Console.Write(game.Report());
		string line;
		// quit is tested before reading, so a quit from a command or a script ends the loop
		// without waiting for another line; end of input ends it too.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// Echoing piped input puts each command in the transcript above its report.
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			Console.Write(game.Do(line));
		}
	}

	public string Do(string line)
	{
		// Splitting at the first space only keeps a spaced argument whole: "click Enter name"
		// gives the name "Enter name"; an empty line falls to default.
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1].Trim() : "";
		int before = Engine.loads;
		switch (words[0])
		{
			case "click":
			case "press":
				// A target that is not on screen returns at once, with no frame run.
				if (!Aim(name))
					return name + " is not on screen\n";
				// down lasts one frame, since Frame clears it; "press" stops here, and a later
				// "release" lifts the pointer where it still is.
				Engine.down = true;
				Engine.Frame();
				if (words[0] == "click")
					Release();
				break;
			case "release":
				Release();
				break;
			// An unparsable number fails the guard and falls to default. "wait 1" runs 50 frames
			// of 0.02 s, anything under half a frame runs none, and a quit stops the loop early.
			case "wait" when float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				for (int frames = (int)Math.Round(seconds / Engine.frame); frames > 0 && !Engine.quit; frames--)
					Engine.Frame();
				break;
			case "key" when name == "escape":
				Engine.keys.Add(KeyCode.Escape);
				Engine.Frame();
				break;
			case "type":
				// Typing needs a keyboard that a script opened; the text stands for one frame
				// before done is set, and clearing open makes a second "type" fail until another
				// is opened.
				var keyboard = TouchScreenKeyboard.open;
				if (keyboard == null)
					return "no keyboard is open\n";
				keyboard.text = name;
				Engine.Frame();
				keyboard.done = true;
				TouchScreenKeyboard.open = null;
				Engine.Frame();
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				// Unknown commands return the list without a report, leaving the report state for
				// the next command.
				return Commands + "\n";
		}
		// A scene loaded at the end of a frame starts its scripts in the next one.
		if (Engine.loads != before && !Engine.quit)
			Engine.Frame();
		return Report();
	}

	static void Release()
	{
		Engine.up = true;
		Engine.Frame();
	}

	/// <summary>Points at the named object's place on screen, or at the GUI button with that label.</summary>
	static bool Aim(string name)
	{
		// A scene object of that name wins over a GUI label; a missing label yields a zero-size
		// rect, hence the width test below.
		var target = GameObject.Find(name);
		var button = Engine.buttons.FirstOrDefault(b => b.label == name).rect;
		// GUI rects count y down from the top, so the centre is flipped: rect (100, 50, 200, 40)
		// on a 720-high screen aims at (200, 650). An object at y 30 maps to 30 × 30 + 360 = 1260,
		// off that screen, so Aim fails.
		Engine.pointer = target != null
			? Camera.main.WorldToScreenPoint(target.transform.position)
			: new Vector3(button.x + button.width / 2, Screen.height - button.y - button.height / 2, 0);
		return (target != null || button.width > 0) && Engine.pointer.x >= 0 && Engine.pointer.x <= Screen.width &&
			Engine.pointer.y >= 0 && Engine.pointer.y <= Screen.height;
	}

	/// <summary>What changed on screen since the last report, an object a line.</summary>
	public string Report()
	{
		var text = new StringBuilder();
		// A new scene empties seen, so each of its objects is listed as new.
		if (Engine.loads != loads)
		{
			loads = Engine.loads;
			seen.Clear();
			text.AppendLine($"scene {Application.loadedLevelName} loaded");
		}
		// ToList copies the departed objects first, since removing from seen while enumerating its
		// keys would throw.
		foreach (var gone in seen.Keys.Except(Engine.objects).ToList())
		{
			text.AppendLine(gone.name + ": removed");
			seen.Remove(gone);
		}
		foreach (var thing in Engine.objects)
		{
			string[] now = Describe(thing);
			// A known object lists only changed aspects: a position as "moved to (x, y, z)", sound
			// only when it stops, a rising play count as "plays", others as their new text. A new
			// one lists its first six aspects except scale and "silent".
			var changes = seen.TryGetValue(thing, out var was)
				? now.Select((aspect, i) => aspect == was[i] ? "" : i == 0 ? "moved to " + aspect.Substring(3) : i == 5 ? (aspect == "silent" ? "stops" : "") : i == 6 ? "plays" : aspect)
				: now.Take(6).Where((aspect, i) => i != 1 && aspect != "silent");
			seen[thing] = now;
			string line = string.Join(", ", changes.Where(change => change != ""));
			if (line != "")
				text.AppendLine(thing.name + ": " + line);
		}
		string shown = string.Join(", ", Engine.buttons.Select(b => $"\"{b.label}\""));
		if (shown != buttons)
			text.AppendLine("GUI buttons: " + (shown == "" ? "none" : shown));
		buttons = shown;
		if (AdBannerObserver.requests != ads)
			text.AppendLine($"ad banner asked for: unit {AdBannerObserver.publisherId}, test device {AdBannerObserver.testDevice}, refresh {AdBannerObserver.refreshRate} s");
		ads = AdBannerObserver.requests;
		if (Engine.quit)
			text.AppendLine("the program ends");
		return text.ToString();
	}

	/// <summary>
	/// Report picks aspects by index, so this order is fixed; "" means the object lacks that part.
	/// </summary>
	static string[] Describe(GameObject thing)
	{
		var renderer = thing.renderer;
		var words = thing.GetComponent<TextMesh>();
		var audio = thing.audio;
		return new[]
		{
			renderer == null && thing.collider == null ? "" : "at " + thing.transform.position,
			"scale " + thing.transform.localScale,
			renderer == null ? "" : renderer.enabled ? "shown" : "hidden",
			renderer?.material == null ? "" : "material " + renderer.material.name,
			words == null ? "" : $"text \"{words.text}\"",
			audio == null ? "" : audio.isPlaying ? "playing" : "silent",
			audio == null ? "" : "plays " + audio.plays,
		};
	}
}
