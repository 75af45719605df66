// The Unity player's part, which Unity does for the game: builds the objects that the scenes hold,
// runs frames and hands typed clicks and keys to the scripts. Reads one action a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Player.Start();
for (string line; (line = Console.ReadLine()) != null;) {
	Player.Act(line);
	Console.WriteLine(Player.Show());
}

/// <summary>
/// Builds the scenes' objects, runs frames and passes actions to the scripts, as the Unity player
/// would.
/// </summary>
public static class Player {
	static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	static List<Text> texts = new List<Text>();
	static AudioClip click = new AudioClip { name = "click" };
	static GameObject car;

	static T Add<T>(string name = null) where T : MonoBehaviour, new()
	{
		var script = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	static Text Text(string name)
	{
		var text = new GameObject(name).AddComponent<Text>();
		texts.Add(text);
		return text;
	}

	/// <summary>
	/// Builds the objects kept across scene loads, then loads the main menu.
	/// </summary>
	public static void Start()
	{
		var sound = Add<SoundManager>();
		sound.gameObject.AddComponent<AudioSource>();
		sound.soundToPlay = click;
		var music = new GameObject("MusicManager");
		music.AddComponent<AudioSource>();
		foreach (var kept in new[] { sound.gameObject, music, Add<CrossPromotion>().gameObject, Add<AdsInappManager>().gameObject }) GameObject.DontDestroyOnLoad(kept);
		Act("0");
	}

	/// <summary>
	/// Builds the objects of a scene: 0 main menu, 1 loading, 2 race, 3 win and 4 lose screen.
	/// </summary>
	public static void Build(int scene)
	{
		if (scene == 0) {
			var global = Add<GlobalGameObject>();
			global.clickSound = click;
			global.bucksSpentAudio = new AudioClip { name = "bucks spent" };
			global.bucksAddedAudio = new AudioClip { name = "bucks added" };
		} else if (scene == 1) {
			Add<Loading>();
		} else if (scene == 2) {
			car = new GameObject("Car");
			car.AddComponent<RCCCarControllerV2>();
			Add<GameLogic>("ScriptManager").currentCar = car;
			var camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<RCCCarCamera>();
			var pause = new GameObject("Pause");
			Add<MainGameUIManager>().pauseGameObject = pause.AddComponent<Image>();
			pause.SetActive(false);
		} else if (scene == 3) {
			var win = Add<LevelCompleted>();
			win.rewardText = Text("Reward");
			win.currentBucksText = Text("Cash");
		} else if (scene == 4) {
			Add<LevelFailed>().currentBucksText = Text("Cash");
		}
	}

	/// <summary>
	/// Does one action (a scene number, name=value, Escape, or a script's method with an optional
	/// number), runs a frame, and builds each scene that the scripts load and runs its first frame.
	/// </summary>
	public static void Act(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var scene = Application.loadedLevel;
		if (words.Length == 0) {
		} else if (int.TryParse(words[0], out var number)) {
			Application.LoadLevel(number);
			scene = -1;
		} else if (words[0].Contains('=')) {
			var pair = words[0].Split('=');
			PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
		} else if (words[0] == "Escape") {
			Input.PressKey(KeyCode.Escape);
		} else {
			var script = scripts.FirstOrDefault(s => s && Method(s, words[0]) != null);
			if (script) Method(script, words[0]).Invoke(script, words.Skip(1).Select(w => (object)int.Parse(w)).ToArray());
			else Console.WriteLine("no script here has " + words[0]);
		}
		MonoBehaviour.RunFrame();
		while (Application.loadedLevel != scene) {
			scene = Application.loadedLevel;
			Build(scene);
			MonoBehaviour.RunFrame();
		}
	}

	static MethodInfo Method(MonoBehaviour script, string name) => script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

	/// <summary>
	/// One line of what the player would see.
	/// </summary>
	public static string Show()
	{
		var seen = $"scene {Application.loadedLevel}, timeScale {Time.timeScale}, cash {PlayerPrefs.GetInt("CurrentCash")}";
		if (car) {
			var follow = Camera.main.GetComponent<RCCCarCamera>();
			seen += $", pause {(GameObject.Find("Pause") ? "shown" : "hidden")}, car {(car.GetComponent<RCCCarControllerV2>().enabled ? "on" : "off")}, camera "
				+ (follow.enabled ? $"distance {follow.distance} height {follow.height}" : $"at {Camera.main.transform.localPosition} angles {Camera.main.transform.localEulerAngles}");
		}
		return seen + string.Concat(texts.Where(t => t).Select(t => ", " + t.text));
	}
}
