// The scenes "Menu" and "Level1", built in code as Unity's scene files would hold them: every object that the
// scripts look up, under the names and layers they test, each script where it belongs with its fields wired, and
// blank placeholder materials named after the fields that hold them. The camera sees x and y within ±12 high.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Menu"] = BuildMenu;
		Engine.scenes["Level1"] = BuildLevel1;
	}

	static void BuildMenu()
	{
		var menu = Wire(new GameObject("Menu").AddComponent<Menu>());
		menu.gameObject.AddComponent<AudioSource>();
		menu.startButton = Button("Start", -14.5f, 2, -8, 6, 2, "start");
		menu.hsButton = Button("HighScore", -11.4f, -1, -8, 6, 2, "highScore");
		menu.quitButton = Button("Quit", -15.6f, -4, -8, 6, 2, "quit");
		menu.backButton = Button("Back", -12, 30, -8, 6, 2, "back", false);
		menu.bord = Box("bord", 0, 50, -6, 20, 14, "bord");
		menu.name1 = Text("name1", 0, 9, -7);
		menu.name2 = Text("name2", 0, 7.5f, -7);
		menu.name3 = Text("name3", 0, 6, -7);
		menu.name4 = Text("name4", 0, 4.5f, -7);
		menu.name5 = Text("name5", 0, 3, -7);
		// A plane of 10 units a side, as Unity's, scaled to span a wide screen.
		menu.plane = Box("plane", 0, 0, 5, 4.3f, 2.4f, "plane");
		new GameObject("AdmobBanner").AddComponent<AdmobBanner>();
	}

	static void BuildLevel1()
	{
		var player = Wire(Solid("Player", -8, -4.8f, 1.6f, 1.6f, "ren1").AddComponent<Player>());
		player.gameObject.AddComponent<Rigidbody>();
		player.gameObject.AddComponent<AudioSource>();
		player.scoreText = Text("Score", -19.8f, 10.5f, -8, true);
		player.bord = Box("bord", 0, 2, -7, 16, 12, "bord", false);
		player.place = Text("Place", 0, 7, -7.5f);
		player.currentScoreText = Text("CurrentScore", 0, 5, -7.5f);
		player.highScoreText = Text("Best", 0, 3.5f, -7.5f);
		player.restart = Button("Restart", -5, -4, 30, 4, 1.5f, "restart1");
		player.quit = Button("Quit", 5, -4, 30, 4, 1.5f, "quit1");
		player.resume = Button("Resume", -5, 0, 30, 4, 1.5f, "resume1");
		player.skip = Button("Skip", 0, -7, 35, 4, 1.5f, "skip1");
		player.muziek = Button("Muziek", 15.5f, 10.5f, 30, 2, 2, "muziek1");
		player.fx = Button("FX", 12.5f, 10.5f, 30, 2, 2, "fx1");
		player.go = Button("InfoGo", 0, -7, 40, 4, 1.5f, "go1");
		player.infobord = Box("infobord", 0, 0, 40, 30, 18, "infobord");
		player.i1 = Box("i1", -7, 4, 40, 10, 5, "i1");
		player.i2 = Box("i2", 7, 4, 40, 10, 5, "i2");
		player.i3 = Box("i3", -7, -2, 40, 10, 5, "i3");
		player.i4 = Box("i4", 7, -2, 40, 10, 5, "i4");
		var pause = Button("Pause", 18.5f, 10.5f, -8, 2, 2, "pause");
		// The tap plane: in front of the course, behind what is shown at z -8 and before what is put away.
		Button("Plane", 0, 0, -3, 80, 40, null);

		var hud = new GameObject("Screensize").AddComponent<Screensize>();
		hud.score = player.scoreText.gameObject;
		hud.pause = pause;
		hud.muziek = player.muziek;
		hud.fx = player.fx;

		var combo = new GameObject("ScoreTimer").AddComponent<ScoreTimer>();
		combo.combotext = Text("ComboText", 0, 6, -7.5f);
		combo.comboscore = Text("ComboScore", 0, 4.5f, -7.5f);
		combo.combotext1 = combo.combotext.gameObject;
		combo.comboscore1 = combo.comboscore.gameObject;

		var background = Box("achtergrond1", 0, 2, 20, 76, 24, "achtergrond1").AddComponent<Acgtergrond>();
		background.achtergrond22 = Box("achtergrond22", 76, 2, 20, 76, 24, "achtergrond22");
		background.achtergrond2 = Box("achtergrond2", 0, 0, 18, 76, 20, "achtergrond2");
		background.achtergrond32 = Box("achtergrond32", 76, 0, 18, 76, 20, "achtergrond32");
		background.achtergrond3 = Box("achtergrond3", -60, -2, 16, 76, 16, "achtergrond3");
		background.achtergrond42 = Box("achtergrond42", 16, -2, 16, 76, 16, "achtergrond42");
		background.achtergrond5 = Box("achtergrond5", -30, -6, 14, 45, 8, "achtergrond5");
		background.achtergrond52 = Box("achtergrond52", 15, -6, 14, 45, 8, "achtergrond52");
		background.achtergrond53 = Box("achtergrond53", 60, -6, 14, 45, 8, "achtergrond53");
		Wire(Box("Water", 0, -11, 1, 80, 3, "water1").AddComponent<Water>());
		Box("Lamp", 10, 5, 10, 1, 2, "lamp").AddComponent<Lamp>();
		Wire(Box("Plons", -8, -9, -2.5f, 4, 3, "p2", false).AddComponent<Plons>()).gameObject.AddComponent<AudioSource>();

		// The course drifts left under the figure: it stands on the cylinder; a roof with a row of fish and an
		// obstacle follows, then a gap, a second roof and a wall.
		Course("Roof0", -36, -8.6f, 48, 6, "dak", "roof");
		Course("Cylinder", -7, -8.6f, 10, 6, "cyl", "cylinder");
		Course("Roof1", 19, -8.6f, 42, 6, "dak", "roof");
		Course("Obstacle", 31, -4.6f, 2, 2, "object", "obstacle");
		Course("Roof2", 64, -8.6f, 32, 6, "dak", "roof");
		Course("Wall", 76.5f, 0, 1, 24, "wall", "wall");
		for (int i = 0; i < 8; i++)
			Wire(Solid("Vis" + (i + 1), 2 + 2.5f * i, -4.3f, 1, 1, "v3").AddComponent<Vis>()).collider.isTrigger = true;

		var music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<Muziek>();
		for (int i = 1; i <= 11; i++)
		{
			var sound = new GameObject("Sound" + i);
			sound.AddComponent<AudioSource>();
			sound.AddComponent(typeof(Player).Assembly.GetType("Sound" + i));
		}
		new GameObject("AdmobBanner").AddComponent<AdmobBanner>();
	}

	/// <summary>Gives each Material field of the script a blank placeholder named after the field.</summary>
	static T Wire<T>(T script) where T : MonoBehaviour
	{
		foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (field.FieldType == typeof(Material))
				field.SetValue(script, new Material(field.Name));
		return script;
	}

	static GameObject Box(string name, float x, float y, float z, float width, float height, string material, bool shown = true)
	{
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, z);
		thing.transform.localScale = new Vector3(width, height, 1);
		if (material != null)
		{
			var renderer = thing.AddComponent<Renderer>();
			renderer.material = new Material(material);
			renderer.enabled = shown;
		}
		return thing;
	}

	static GameObject Button(string name, float x, float y, float z, float width, float height, string material, bool shown = true)
	{
		var button = Box(name, x, y, z, width, height, material, shown);
		button.AddComponent<Collider>();
		return button;
	}

	static GameObject Solid(string name, float x, float y, float width, float height, string material) =>
		Button(name, x, y, 0, width, height, material);

	static void Course(string name, float x, float y, float width, float height, string layer, string material)
	{
		var part = Solid(name, x, y, width, height, material);
		part.layer = LayerMask.NameToLayer(layer);
		part.AddComponent<Object>();
	}

	static TextMesh Text(string name, float x, float y, float z, bool shown = false)
	{
		var text = new GameObject(name);
		text.transform.position = new Vector3(x, y, z);
		text.AddComponent<Renderer>().enabled = shown;
		return text.AddComponent<TextMesh>();
	}
}
