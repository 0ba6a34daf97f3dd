// Does Unity's part for one level: the game's Mad Level configuration, the level scene "Game" built
// each time it is loaded, the frames, and the buttons, keys and axes read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MadLevelManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example {
	public const float Step = 0.02f;
	public static GameControll game;
	/// <summary>
	/// Public instance fields declared on GameControll itself; DeclaredOnly leaves out inherited
	/// ones such as enabled and gameObject. Build fills these fields, and Show reads the Text and
	/// Canvas fields among them.
	/// </summary>
	static readonly FieldInfo[] fields = typeof(GameControll).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

	/// <summary>
	/// Each array field of GameControll needs an entry here, because Build looks up its length by
	/// field name and would throw KeyNotFoundException without one. The 15s match the 15 levels
	/// that Play configures.
	/// </summary>
	static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int> {
		{ "Player_Position", 15 }, { "LevelToOpen", 15 }, { "LeveltextStatment", 15 }, { "AnimalInfo", 23 },
		{ "skybox", 11 }, { "Snakematerial", 3 }
	};

	public static void Main(string[] args) {
		// args[0] is the level number. A number with no "Level n" in the configuration makes
		// FindLevelByName return null, and LoadLevelByName then fails on level.name.
		Play(int.Parse(args[0]));
		// One frame is run first so that the behaviours created by Build get their Start call
		// before the first line is printed.
		Engine.Frame(Step);
		Console.WriteLine(Show());
		string line;
		// The loop ends when an action loads another scene (Madlevel, MainMenu and so on) or when
		// input runs out.
		while (SceneManager.GetActiveScene().name == "Game" && (line = Console.ReadLine()) != null) {
			// RemoveEmptyEntries collapses repeated spaces, and a blank line gives an empty array,
			// which is skipped.
			string[] action = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (action.Length == 0) continue;
			Act(action);
			Console.WriteLine(Show());
		}
	}

	// Loads level N as the level select screen does.
	public static void Play(int n) {
		MadLevelConfiguration configuration = new MadLevelConfiguration();
		// Levels leave groupId at 0, so all of them fall in this group, and LoadLevelByName finds
		// its name by that id.
		configuration.groups.Add(new MadLevelConfiguration.Group { id = 0, name = "Levels" });
		for (int i = 1; i <= 15; i++) {
			configuration.levels.Add(new MadLevelConfiguration.Level { name = "Level " + i, type = MadLevel.Type.Level, order = i, sceneName = "Game", arguments = "A" + i });
		}
		// As the only Other level, with the highest order, this is what NextInGroup(Type.Other)
		// returns from any of levels 1 to 15.
		configuration.levels.Add(new MadLevelConfiguration.Level { name = "Madlevel", type = MadLevel.Type.Other, order = 16, sceneName = "Madlevel" });
		MadLevel.activeConfiguration = configuration;
		// Removing before adding keeps exactly one Build handler when Play is called again.
		// Otherwise each reload would run Build twice and leave game pointing at the second of two
		// GameControll objects.
		SceneManager.sceneLoaded -= Build;
		SceneManager.sceneLoaded += Build;
		// The LoadScene stub raises sceneLoaded synchronously, so Build has run and game is set by
		// the time Play returns.
		MadLevel.LoadLevelByName("Level " + n);
	}

	// The scene "Game": GameControll, and the objects that the scene wires into its fields.
	static void Build(Scene scene, LoadSceneMode mode) {
		// Other scenes get no objects, and game keeps the last GameControll built.
		if (scene.name != "Game") return;
		GameObject level = new GameObject();
		level.AddComponent<AudioSource>();
		game = level.AddComponent<GameControll>();
		// Reference fields get a blank object and arrays a filled array. Value-type fields such as
		// bools and counts keep their defaults. Each blank GameObject adds itself to
		// SceneManager.objects, so it takes part in frames.
		foreach (FieldInfo field in fields) {
			if (field.FieldType.IsArray) {
				Array array = Array.CreateInstance(field.FieldType.GetElementType(), arrayLengths[field.Name]);
				for (int i = 0; i < array.Length; i++) array.SetValue(Blank(field.FieldType.GetElementType()), i);
				field.SetValue(game, array);
			} else if (!field.FieldType.IsValueType) {
				field.SetValue(game, Blank(field.FieldType));
			}
		}
		// This gives each start point a distinct position; for example, i = 2 gives (20, 0, 10),
		// which the level 3 test expects the player to be moved to.
		for (int i = 0; i < 15; i++) game.Player_Position[i].transform.position = new Vector3(10 * i, 0, 5 * i);
		GameObject player = game.Player_On;
		player.AddComponent<StatusC>();
		player.AddComponent<CharacterMotorC>();
		player.AddComponent<AttackTriggerC>();
		player.AddComponent<PlayerAnimationC>();
		player.AddComponent<PlayerInputControllerC>();
		player.AddComponent<Animation>();
		game.healthScriptP.AddComponent<HealthBarC>();
		game.Di.AddComponent<Light>();
		game.Snake.AddComponent<SkinnedMeshRenderer>();
		// Show reads each panel's Animator.played, so every panel needs an Animator.
		foreach (GameObject panel in Panels()) panel.AddComponent<Animator>();
		game.PanelPause.AddComponent<Animation>().clip = new AnimationClip { length = 0.5f };
	}

	// A blank placeholder: a Text or a Canvas stands on an object of its own.
	static object Blank(Type type) {
		// Components are made through AddComponent so that gameObject is set; one from Activator
		// would have a null gameObject, and its transform would throw.
		if (type == typeof(Text)) return new GameObject().AddComponent<Text>();
		if (type == typeof(Canvas)) return new GameObject().AddComponent<Canvas>();
		return Activator.CreateInstance(type);
	}

	static GameObject[] Panels() {
		return new[] { game.PanelPause, game.PanelSuccess, game.PanelFail, game.QuestCanvas };
	}

	// Runs frames for that many seconds of real time.
	public static void Wait(float seconds) {
		// The frame count is seconds divided by Step: 1.1 seconds gives 55 frames. Game time
		// advances by Step times Time.timeScale per frame, so at a timeScale of 0 frames still run
		// but Time.time stays put.
		for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Frame(Step);
	}

	// Does one action of the player's, as its line reads.
	public static void Act(params string[] action) {
		// GetMethod with EmptyTypes also finds inherited parameterless methods such as ToString.
		// The DeclaringType check limits buttons to GameControll's own methods, and "wait" is
		// tested first, so it is never taken as a button.
		MethodInfo button = typeof(GameControll).GetMethod(action[0], Type.EmptyTypes);
		if (action[0] == "wait") {
			Wait(float.Parse(action[1], CultureInfo.InvariantCulture));
		} else if (button != null && button.DeclaringType == typeof(GameControll)) {
			button.Invoke(game, null);
		} else if (action[0] == "key") {
			// The KeyCode stub defines only Escape; any other name throws. The key is held for
			// exactly one frame.
			KeyCode key = Enum.Parse<KeyCode>(action[1]);
			Input.keys.Add(key);
			Engine.Frame(Step);
			Input.keys.Remove(key);
		} else if (action[0] == "button") {
			// Poll reports a press only on the first frame a button is held, so "button Jump 0.2"
			// holds Jump for 10 frames but counts as one press.
			Input.buttons.Add(action[1]);
			Wait(action.Length > 2 ? float.Parse(action[2], CultureInfo.InvariantCulture) : Step);
			Input.buttons.Remove(action[1]);
		} else if (action[0] == "axis") {
			// An axis stays at this value until another axis action changes it.
			Input.axes[action[1]] = float.Parse(action[2], CultureInfo.InvariantCulture);
		} else if (action[0] == "set") {
			FieldInfo field = typeof(GameControll).GetField(action[1]);
			// The string is converted to the field's type, so "2" becomes an int and "true" a
			// bool. A name that is not a public field gives null here and then throws.
			field.SetValue(game, Convert.ChangeType(action[2], field.FieldType, CultureInfo.InvariantCulture));
		} else {
			Console.WriteLine("unknown action: " + string.Join(" ", action));
		}
	}

	// One line of what the player sees.
	public static string Show() {
		// Only Text fields with non-empty text are shown, as name=text.
		string texts = string.Join(" ", fields.Where(f => f.FieldType == typeof(Text) && !string.IsNullOrEmpty(((Text)f.GetValue(game)).text))
			.Select(f => f.Name + "=" + ((Text)f.GetValue(game)).text));
		string canvases = string.Join(" ", fields.Where(f => f.FieldType == typeof(Canvas) && ((Canvas)f.GetValue(game)).enabled).Select(f => f.Name));
		// A panel whose Animator has played nothing shows "-".
		string animators = string.Join(" ", Panels().Select(p => p.GetComponent<Animator>().played ?? "-"));
		string completed = string.Join(", ", MadLevel.activeConfiguration.levels.Where(l => MadLevelProfile.IsCompleted(l.name)).Select(l => l.name));
		return string.Format(CultureInfo.InvariantCulture, "scene {0} | timeScale {1} | {2} | windows: {3} | panels pause/success/fail/quest: {4} | controls {5} | mana {6:0.00} speed {7} | completed: {8}",
			SceneManager.GetActiveScene().name, Time.timeScale, texts, canvases, animators, game.Cfpp.activeSelf ? "on" : "off",
			game.Player_On.GetComponent<StatusC>().mana, game.Player_On.GetComponent<CharacterMotorC>().movement.maxForwardSpeed, completed);
	}
}
