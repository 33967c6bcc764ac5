/*
 * Plays the game by the console's typed commands through Game.Do and checks the results straight
 * on scene objects, PlayerPrefs and the scripts' static fields. Each test starts from Fresh, which
 * empties a temporary PlayerPrefs file, resets the statics and loads the menu, or from Play, which
 * also stores that the info screen was seen and clicks Start. Run, Jump and Watch advance whole
 * frames of 0.02 s, so every time in a test is a count of frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of shared/JOBS.md, through the scenes as play/ builds them and its typed commands.</summary>
public class JobTests
{
	/// <summary>
	/// Object names checked as groups: the menu table's five rows, the pause menu and the info
	/// screen.
	/// </summary>
	static readonly string[] Names = { "name1", "name2", "name3", "name4", "name5" };
	static readonly string[] PauseMenu = { "Quit", "Resume", "Muziek", "FX" };
	static readonly string[] InfoScreen = { "InfoGo", "infobord", "i1", "i2", "i3", "i4" };
	/// <summary>
	/// Set by each Fresh; the helpers below act on this one.
	/// </summary>
	Game game;

	/// <summary>Empty PlayerPrefs, the scripts' statics as at a program start, and the menu as play/ loads it.</summary>
	Game Fresh(string screen = "1280x720")
	{
		// A file in the temp folder keeps the tests off the default store; DeleteAll empties both
		// the loaded values and that file, so no score or setting leaks from an earlier test.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "job-tests-PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		// Each public static field of the types in Player's assembly goes back to its type's
		// default: zero or false for value types, null for the rest.
		foreach (var field in typeof(Player).Assembly.GetTypes().SelectMany(type => type.GetFields(BindingFlags.Public | BindingFlags.Static)))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		// These lie outside that reset; a quit left from an earlier test would stop every wait at
		// once.
		Engine.quit = false;
		TouchScreenKeyboard.open = null;
		return game = new Game(screen);
	}

	/// <summary>Level1 with the info screen already seen.</summary>
	void Play(string screen = "1280x720")
	{
		Fresh(screen);
		// With "first" stored as 1 the level starts without its info screen, the opposite of L1's
		// case, so the course moves from the first frame.
		PlayerPrefs.SetInt("first", 1);
		game.Do("click Start");
	}

	/// <summary>
	/// Formatted invariantly to match Do's invariant parse: Run(0.06f) sends "wait 0.06", three
	/// frames.
	/// </summary>
	void Run(float seconds) => game.Do(FormattableString.Invariant($"wait {seconds}"));

	/// <summary>
	/// Jump(0.06f) spends one press frame on the tap plane, three held frames and one release
	/// frame.
	/// </summary>
	void Jump(float hold)
	{
		game.Do("press Plane");
		Run(hold);
		game.Do("release");
	}

	/// <summary>What one of the named objects shows at each frame of the given time, repeats folded.</summary>
	List<string> Watch(float seconds, Func<string> look)
	{
		// Samples before the first frame and after each one, keeping a value only when it differs
		// from the last kept, so repeats in a row fold but a value that returns later is kept
		// again; 0.6 s is 30 samples.
		var seen = new List<string> { look() };
		for (int frame = 0; frame < Math.Round(seconds / Engine.frame); frame++)
		{
			Run(Engine.frame);
			if (look() != seen.Last())
				seen.Add(look());
		}
		return seen;
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static Vector3 At(string name) => Find(name).transform.position;
	static string Material(string name) => Find(name).renderer.material.name;
	static bool Shown(string name) => Find(name).renderer.enabled;
	static string Text(string name) => Find(name).GetComponent<TextMesh>().text;
	static int Plays(string name) => Find(name).audio.plays;
	/// <summary>
	/// Pixel position of the object, used to move Engine.pointer before a release away from the
	/// pressed button.
	/// </summary>
	static Vector3 OnScreen(string name) => Camera.main.WorldToScreenPoint(At(name));

	[Fact]
	public void M1_MenuSeedsTheTableAndFitsANarrowScreen()
	{
		Fresh();
		Assert.Equal(Enumerable.Range(1, 5).Select(i => i + ". AAA   0"), Names.Select(Text));
		Assert.Equal("AAA   0", PlayerPrefs.GetString("Score5"));
		Assert.Equal(new[] { -14.5f, -11.4f, -15.6f, 4.3f }, new[] { At("Start").x, At("HighScore").x, At("Quit").x, Find("plane").transform.localScale.x });
		// On the 4:3 screen the three buttons sit 4 units further right and the plane narrows from
		// 4.3 to 3.2.
		Fresh("1024x768");
		Assert.Equal(new[] { -10.5f, -7.4f, -11.6f, 3.2f }, new[] { At("Start").x, At("HighScore").x, At("Quit").x, Find("plane").transform.localScale.x });
	}

	[Fact]
	public void M2_HighScoreShowsTheListAndBackPutsItAway()
	{
		Fresh();
		game.Do("press HighScore");
		Assert.Equal("highScore2", Material("HighScore"));
		// Releasing over Start after pressing HighScore only restores HighScore's material:
		// nothing moves and the scene stays Menu.
		Engine.pointer = OnScreen("Start");
		game.Do("release");
		Assert.Equal("highScore", Material("HighScore"));
		Assert.Equal(new[] { 2f, -1f, -4f }, new[] { At("Start").y, At("HighScore").y, At("Quit").y });
		Assert.Equal("Menu", Application.loadedLevelName);

		game.Do("click HighScore");
		// Opening the table parks the three buttons above the view, at y 30 and up, and brings
		// Back down to -1.7, so a second click on HighScore finds it off screen.
		Assert.Equal(new[] { 30f, 35f, 40f, -1.7f, 5f }, new[] { "Start", "HighScore", "Quit", "Back", "bord" }.Select(name => At(name).y));
		Assert.Equal(new[] { false, false, false, true }, new[] { "Start", "HighScore", "Quit", "Back" }.Select(Shown));
		Assert.All(Names, name => Assert.True(Shown(name)));
		Assert.Equal(2, Plays("Menu"));
		Assert.Equal("HighScore is not on screen\n", game.Do("click HighScore"));

		game.Do("press Back");
		Assert.Equal("back2", Material("Back"));
		game.Do("release");
		Assert.Equal(new[] { 2f, -1f, -4f, 30f, 50f }, new[] { "Start", "HighScore", "Quit", "Back", "bord" }.Select(name => At(name).y));
		Assert.Equal(new[] { true, true, true, false }, new[] { "Start", "HighScore", "Quit", "Back" }.Select(Shown));
		Assert.All(Names, name => Assert.False(Shown(name)));

		PlayerPrefs.SetInt("geluidaan", 1);
		game.Do("click HighScore");
		Assert.Equal(3, Plays("Menu"));
	}

	[Fact]
	public void M3_StartLoadsLevel1()
	{
		Fresh();
		game.Do("click Start");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.NotNull(Find("Player"));
	}

	[Fact]
	public void M4_QuitStoresFirstAndEndsTheProgram()
	{
		Fresh();
		PlayerPrefs.SetInt("first", 1);
		game.Do("click Quit");
		Assert.True(Engine.quit);
		Assert.Equal(0, PlayerPrefs.GetInt("first"));

		Fresh();
		// The Escape key in the menu quits as the Quit button does.
		game.Do("key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void L1_LevelStartsWithTheStoredSettingsAndTheInfoScreenOnce()
	{
		Fresh();
		PlayerPrefs.SetInt("muziekaan", 1);
		PlayerPrefs.SetInt("geluidaan", 1);
		game.Do("click Start");
		Assert.Equal("Score 0", Text("Score"));
		Assert.Equal(new[] { "muziek2", "fx2" }, new[] { Material("Muziek"), Material("FX") });
		// On a first start the info screen comes forward and the course holds still until InfoGo
		// is released.
		Assert.Equal(new[] { -8f, -5f, -6f, -6f, -6f, -6f }, InfoScreen.Select(name => At(name).z));
		float roof = At("Roof1").x;
		Run(1);
		Assert.Equal(roof, At("Roof1").x);
		Assert.Equal("Score 0", Text("Score"));

		game.Do("press InfoGo");
		Assert.Equal(1, PlayerPrefs.GetInt("first"));
		Assert.Equal(-8f, At("InfoGo").z);
		game.Do("release");
		Assert.All(InfoScreen, name => Assert.Equal(40f, At(name).z));
		Run(1);
		// The course drifts 8 units a second, as L4 measures, so one second moves Roof1 more than
		// 7.
		Assert.True(At("Roof1").x < roof - 7);

		Run(5);
		game.Do("click Skip");
		int loads = Engine.loads;
		// Restart reloads Level1 exactly once, and the stored "first" keeps the info screen away.
		game.Do("click Restart");
		Assert.Equal(loads + 1, Engine.loads);
		Assert.Equal(40f, At("InfoGo").z);
		Assert.Equal(0, Player.paused);
	}

	[Fact]
	public void L2_TheFigureRisesWhileHeldAndJumpsOnceUntilItLands()
	{
		Play();
		Jump(0.06f);
		float air = At("Player").y;
		// A second press in the air is refused: no second sound, and the figure keeps falling.
		Jump(0);
		Assert.Equal(1, Plays("Player"));
		Assert.True(At("Player").y < air);
		Run(0.36f);
		// The cylinder's top is -8.6 + 6 / 2 = -5.6 and the figure is 1.6 high, so it rests at y
		// -4.8.
		Assert.Equal(-4.8f, At("Player").y, 2);
		// The figure's right edge is x -7.2: the cylinder still reaches past it and Roof1 has not
		// reached it, so it stands on the cylinder.
		Assert.True(At("Cylinder").x + 5 > -7.2f && At("Roof1").x - 21 > -7.2f);

		game.Do("press Plane");
		Assert.Equal(2, Plays("Player"));
		float start = At("Player").y;
		Run(0.2f);
		// Ten held frames lift it 4.4 units; the top of the held jump is 9.5.
		Assert.Equal(4.4f, At("Player").y - start, 2);
		Assert.Equal(9.5f, Watch(0.6f, () => At("Player").y.ToString()).Max(float.Parse));
		game.Do("release");
		Run(1.5f);
		Assert.Equal(-4.8f, At("Player").y, 3);
		var running = Watch(0.5f, () => Material("Player"));
		// Running cycles the materials ren1 to ren9; a jump shows only ren3 to ren8.
		Assert.Equal(Enumerable.Range(1, 9).Select(i => "ren" + i), running.Distinct().OrderBy(name => name));

		game.Do("press Plane");
		Assert.Equal(3, Plays("Player"));
		var jumping = Watch(0.4f, () => Material("Player"));
		Assert.Equal(Enumerable.Range(3, 6).Select(i => "ren" + i), jumping.Distinct().OrderBy(name => name));
	}

	[Fact]
	public void L3_ScoreCountsTenASecond()
	{
		Play();
		Run(1);
		Assert.InRange(Player.score, 9, 11);
		Assert.Equal("Score " + Player.score, Text("Score"));
	}

	[Fact]
	public void L4_LayersAndTheCourseDriftLeftAndWrap()
	{
		Play();
		string[] moving = { "achtergrond1", "achtergrond2", "achtergrond3", "achtergrond5", "achtergrond22", "achtergrond32", "achtergrond42", "achtergrond52", "Roof1", "Vis8" };
		float[] before = moving.Select(name => At(name).x).ToArray();
		Run(0.5f);
		// Drift in units a second over 0.5 s, rounded to hundredths: layers further back, at
		// higher z, move slower, while the course and fish move at 8.
		Assert.Equal(new[] { 0.1f, 1.5f, 2.5f, 12, 0.1f, 1.5f, 2.5f, 12, 8, 8 }, moving.Select((name, i) => (float)Math.Round((before[i] - At(name).x) / 0.5f, 2)));

		Run(1.6f);
		// By 2.1 s achtergrond3 has been moved right once by 152, twice its width of 76, and
		// achtergrond5 by 135, three times its 45.
		Assert.Equal(before[2] - 2.5f * 2.1f + 152, At("achtergrond3").x, 1);
		Assert.Equal(before[3] - 12 * 2.1f + 135, At("achtergrond5").x, 1);
		Assert.NotNull(Find("Roof0"));
		Run(2.3f);
		Assert.Null(Find("Roof0"));
	}

	[Fact]
	public void L5_FishScoreMoreInAStreakAndFiveMakeACombo()
	{
		Play();
		var points = new List<int>();
		var sounds = new List<string>();
		// When a fish goes, the score gain is cut to whole tens, dropping run points from the same
		// frame: a gain of 102 counts as 100.
		for (int frame = 0; frame < 250 && Find("Vis8") != null; frame++)
		{
			int score = Player.score, fish = Engine.objects.Count(thing => thing.GetComponent<Vis>() != null);
			int[] heard = Enumerable.Range(1, 11).Select(i => Plays("Sound" + i)).ToArray();
			Run(Engine.frame);
			if (Engine.objects.Count(thing => thing.GetComponent<Vis>() != null) < fish)
				points.Add((Player.score - score) / 10 * 10);
			sounds.AddRange(Enumerable.Range(1, 11).Where(i => Plays("Sound" + i) > heard[i - 1]).Select(i => "Sound" + i));
		}
		// Eight fish in a row score 100, rising by 20 to a cap of 200, and each plays the next of
		// Sound4 to Sound11.
		Assert.Equal(new[] { 100, 120, 140, 160, 180, 200, 200, 200 }, points);
		Assert.Equal(Enumerable.Range(4, 8).Select(i => "Sound" + i), sounds);

		int caught = Player.score;
		Run(0.9f);
		Assert.False(Shown("ComboText"));
		// After the last fish the combo text blinks "8 COMBO" and "+800" over nine folded states
		// in 2.5 s, and 800 joins the run's own points.
		var blinks = Watch(2.5f, () => Shown("ComboText") + Text("ComboText") + Text("ComboScore"));
		Assert.Equal(new[] { "True8 COMBO+800", "False8 COMBO+800" }, blinks.Skip(1).Take(2));
		Assert.Equal(9, blinks.Count);
		Assert.InRange(Player.score - caught - 800, 9, 15);
		Assert.Equal("Score " + Player.score, Text("CurrentScore"));
	}

	[Fact]
	public void L5_BackupStepsAStreakDownAndEndsIt()
	{
		Play();
		// Waits until Vis.soundstate reaches 6; each backup then plays the next lower sound, and
		// the fifth brings soundstate to 0.
		while (Vis.soundstate < 6)
			Run(Engine.frame);
		var fish = Find("Vis8").GetComponent<Vis>();
		fish.backup();
		Assert.True(Sound8.hit);
		fish.backup();
		Assert.True(Sound7.hit);
		fish.backup();
		Assert.True(Sound6.hit);
		fish.backup();
		Assert.True(Sound5.hit);
		Assert.Equal(10, Vis.soundstate);
		fish.backup();
		Assert.Equal(0, Vis.soundstate);
	}

	[Fact]
	public void L6_TheObstacleEndsTheRunOnTheBoard()
	{
		Play();
		Run(5);
		// Five seconds without a jump hits the obstacle: Sound3 once, paused 3, the board with
		// first place and one GUI button, "Enter name"; a second later the figure is below the
		// view's -12.
		Assert.Equal(1, Plays("Sound3"));
		Assert.Equal(3, Player.paused);
		Assert.True(Shown("bord"));
		Assert.Equal(new[] { "Score " + Player.score, "Best " + Player.score, "1st" }, new[] { Text("CurrentScore"), Text("Best"), Text("Place") });
		Assert.Equal(new[] { -8f, 30f }, new[] { At("Skip").z, At("Restart").z });
		Assert.Equal("Enter name", Engine.buttons.Single().label);
		Run(1);
		Assert.True(At("Player").y < -12);

		Fresh();
		PlayerPrefs.SetInt("first", 1);
		// With every table score at 100000 the run cannot place: Restart and Quit come forward,
		// Skip stays parked, Place is hidden and no button is drawn.
		for (int i = 1; i <= 5; i++)
			PlayerPrefs.SetInt("Score" + i + "I", 100000);
		game.Do("click Start");
		Run(5);
		Assert.Equal(new[] { -8f, -8f, 35f }, new[] { At("Restart").z, At("Quit").z, At("Skip").z });
		Assert.Equal("Best 100000", Text("Best"));
		Assert.False(Shown("Place"));
		Assert.Empty(Engine.buttons);
	}

	[Fact]
	public void L6_AFallOrTheWallEndsTheRunWithoutTheCrash()
	{
		Play();
		// A jump at 4.3 s gets past the obstacle; the run then ends by a fall, with no crash sound
		// and the wall still past x 10.
		Run(4.3f);
		Jump(0.3f);
		Run(2.5f);
		Assert.Equal(3, Player.paused);
		Assert.Equal(0, Plays("Sound3"));
		Assert.True(At("Wall").x > 10);

		Play();
		Run(4.3f);
		Jump(0.3f);
		Run(1.2f);
		// A later jump crosses the gap, and the run ends at the wall, its centre between x -7.5
		// and -6, by the figure's right edge.
		Jump(0.4f);
		Run(4.5f);
		Assert.Equal(3, Player.paused);
		Assert.Equal(0, Plays("Sound3"));
		Assert.InRange(At("Wall").x, -7.5f, -6);
	}

	[Fact]
	public void L7_TheTypedNameEntersTheTableAndTheMenu()
	{
		Play();
		Run(5);
		game.Do("click Enter name");
		game.Do("type Bob");
		Assert.Equal("Bob", Engine.buttons.Single().label);
		// The entry is stored as the name, three spaces and the score, with the score also stored
		// as an integer under Score1I.
		Assert.Equal(new[] { "Bob   " + Player.score, "AAA   0" }, new[] { PlayerPrefs.GetString("Score1"), PlayerPrefs.GetString("Score2") });
		Assert.Equal(Player.score, PlayerPrefs.GetInt("Score1I"));
		Assert.Equal(new[] { -8f, -8f, 35f }, new[] { At("Restart").z, At("Quit").z, At("Skip").z });
		game.Do("click Quit");
		game.Do("click HighScore");
		Assert.Equal("1. Bob   " + Player.score, Text("name1"));

		Play();
		Run(5);
		game.Do("click Skip");
		Assert.Equal(new[] { -8f, -8f, 35f }, new[] { At("Restart").z, At("Quit").z, At("Skip").z });
		Assert.Empty(Engine.buttons);
		// Skip leaves the table as seeded.
		Assert.Equal(new[] { "AAA   0", "0" }, new[] { PlayerPrefs.GetString("Score1"), PlayerPrefs.GetInt("Score1I").ToString() });
	}

	/// <summary>1st place goes through L7; here each lower place, shown at game over and then stored.</summary>
	[Fact]
	public void L7_AnEntryTakesItsPlaceAndMovesTheLowerOnesDown()
	{
		string[] places = { "1st", "2nd", "3rd", "4th", "5th" };
		for (int place = 2; place <= 5; place++)
		{
			Play();
			// A run scores about 2100: the entries above it score 10000 and up, the ones below 500 and down.
			var table = Enumerable.Range(1, 5).Select(i => (i < place ? 10000 : 100) * (6 - i)).ToArray();
			for (int i = 1; i <= 5; i++)
			{
				PlayerPrefs.SetString("Score" + i, "P" + i + "   " + table[i - 1]);
				PlayerPrefs.SetInt("Score" + i + "I", table[i - 1]);
			}
			Run(5);
			Assert.Equal(places[place - 1], Text("Place"));
			game.Do("click Enter name");
			game.Do("type New");
			for (int i = 1; i <= 5; i++)
			{
				// Rows above the new place stay; below it each moves down one and the old fifth
				// drops out, so for place 3 row 4 holds the former row 3.
				int from = i < place ? i : i - 1;
				Assert.Equal(i == place ? "New   " + Player.score : "P" + from + "   " + table[from - 1], PlayerPrefs.GetString("Score" + i));
				Assert.Equal(i == place ? Player.score : table[from - 1], PlayerPrefs.GetInt("Score" + i + "I"));
			}
		}
	}

	[Fact]
	public void L8_PauseStopsTheWorldAndItsButtonsActOnTheirOwnRelease()
	{
		Play();
		game.Do("click Pause");
		// timeScale 0 makes Time.deltaTime 0, so a second of frames neither moves the course nor
		// scores.
		Assert.Equal(0f, Time.timeScale);
		Assert.All(PauseMenu, name => Assert.Equal(-8f, At(name).z));
		float roof = At("Roof1").x;
		int score = Player.score;
		Run(1);
		Assert.Equal(new[] { roof, score }, new[] { At("Roof1").x, Player.score });

		game.Do("click Pause");
		Assert.Equal(1f, Time.timeScale);
		Assert.All(PauseMenu, name => Assert.Equal(30f, At(name).z));
		game.Do("click Pause");
		game.Do("click Resume");
		Assert.Equal(new[] { 1f, 0f }, new[] { Time.timeScale, Player.paused });
		Assert.All(PauseMenu, name => Assert.Equal(30f, At(name).z));

		game.Do("click Pause");
		// A press on Resume released over Quit does neither: Quit acts only when it is pressed and
		// released itself.
		game.Do("press Resume");
		Engine.pointer = OnScreen("Quit");
		game.Do("release");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(-8f, At("Quit").z);
		game.Do("click Quit");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void L9_FxAndMusicSwitchBackAndForthAndHoldForTheNextRun()
	{
		Play();
		var music = Find("Music").audio;
		Assert.True(music.isPlaying);
		game.Do("click Pause");
		game.Do("click FX");
		// Each FX click flips "geluidaan" and the button's material and plays Sound1; each Muziek
		// click flips "muziekaan" and stops or starts the music.
		Assert.Equal(new[] { "1", "fx2", "1" }, new[] { PlayerPrefs.GetInt("geluidaan").ToString(), Material("FX"), Plays("Sound1").ToString() });
		game.Do("click FX");
		Assert.Equal(new[] { "0", "fx1", "2" }, new[] { PlayerPrefs.GetInt("geluidaan").ToString(), Material("FX"), Plays("Sound1").ToString() });
		game.Do("click Muziek");
		Assert.Equal(new[] { "1", "muziek2", "False" }, new[] { PlayerPrefs.GetInt("muziekaan").ToString(), Material("Muziek"), music.isPlaying.ToString() });
		game.Do("click Muziek");
		Assert.Equal(new[] { "0", "muziek1", "True" }, new[] { PlayerPrefs.GetInt("muziekaan").ToString(), Material("Muziek"), music.isPlaying.ToString() });

		game.Do("click FX");
		game.Do("click Muziek");
		game.Do("click Quit");
		game.Do("click Start");
		// The settings left by the last clicks come back in the next run.
		Assert.Equal(new[] { "fx2", "muziek2" }, new[] { Material("FX"), Material("Muziek") });
		Assert.False(Find("Music").audio.isPlaying);
	}

	[Fact]
	public void L10_TheHudMovesInOnNarrowerScreens()
	{
		// Expected x of Score, FX, Pause and Muziek per screen: the wider the screen, the further
		// out they sit.
		var places = new Dictionary<string, float[]>
		{
			["1024x768"] = new[] { -14.8f, 7.5f, 13.5f, 10.5f },
			["1280x800"] = new[] { -15.8f, 8.5f, 14.5f, 11.5f },
			["1280x720"] = new[] { -19.8f, 12.5f, 18.5f, 15.5f },
		};
		foreach (var (screen, xs) in places)
		{
			Play(screen);
			Assert.Equal(xs, new[] { At("Score").x, At("FX").x, At("Pause").x, At("Muziek").x });
		}
	}

	[Fact]
	public void L11_WaterLampsFishAndTheSplashAnimate()
	{
		Play();
		var water = new List<string> { Material("Water") };
		var lamp = new List<bool> { Shown("Lamp") };
		var fish = new List<string> { Material("Vis8") };
		var splash = new List<string> { "hidden" };
		// Over 6.5 s the loop records each change of the water's material, the lamp's visibility,
		// the eighth fish until caught and the splash.
		for (int frame = 0; frame < 325; frame++)
		{
			Run(Engine.frame);
			if (Material("Water") != water.Last())
				water.Add(Material("Water"));
			if (Shown("Lamp") != lamp.Last())
				lamp.Add(Shown("Lamp"));
			if (Find("Vis8") != null && Material("Vis8") != fish.Last())
				fish.Add(Material("Vis8"));
			string plons = Shown("Plons") ? Material("Plons") : "hidden";
			if (plons != splash.Last())
				splash.Add(plons);
		}
		Assert.Equal(new[] { "water1", "water2", "water3", "water2", "water1", "water2" }, water.Take(6));
		Assert.Equal(new[] { true, false, true, false, true, false, true, false }, lamp.Take(8));
		Assert.Equal(new[] { "v3", "v6", "v1", "v5", "v2", "v6", "v1", "v5", "v2", "v3" }, fish);
		// The splash shows once, p2 to p12, hidden before and after, and plays its sound once.
		Assert.Equal(new[] { "hidden" }.Concat(Enumerable.Range(2, 11).Select(i => "p" + i)).Append("hidden"), splash);
		Assert.Equal(1, Plays("Plons"));
	}

	[Fact]
	public void L12_EachSceneAsksForTheAdBanner()
	{
		Fresh();
		Assert.Equal(new[] { "YOUR_ADMOB_AD_UNIT_ID", "test_device_code_here", "30" },
			new[] { AdBannerObserver.publisherId, AdBannerObserver.testDevice, AdBannerObserver.refreshRate.ToString() });
		int requests = AdBannerObserver.requests;
		game.Do("click Start");
		// Loading Level1 adds exactly one banner request.
		Assert.Equal(requests + 1, AdBannerObserver.requests);
	}
}
