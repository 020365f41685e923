// The host: does the Unity engine's part for this game. It builds each scene's objects in code, with
// blank placeholder textures, loads TitleScreen, then runs frames from typed lines and prints the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Register();
		Engine.Load("TitleScreen");
		Console.WriteLine(Show());
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(Step(line));
	}

	public static void Register()
	{
		Engine.scenes["TitleScreen"] = () =>
		{
			var menu = new GameObject("Menu").AddComponent<StartMenuScript>();
			menu.startMenu = Art("startMenu");
			menu.controlsScreen = Art("controlsScreen");
		};
		Engine.scenes["LevelOne"] = LevelOne;
		Engine.scenes["WinScreen"] = () => new GameObject("Win").AddComponent<WinScreenScript>().winScreen = Art("winScreen");
		Engine.scenes["LoseScreen"] = () => new GameObject("Lose").AddComponent<LoseScreenScript>().loseScreen = Art("loseScreen");
	}

	static Texture Art(string name) => new Texture { name = name };

	static GameObject Make(string name, string tag, float x, float y, float z, float radius = 0, Transform parent = null)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		if (radius > 0)
			o.AddComponent<SphereCollider>().radius = radius;
		return o;
	}

	/// <summary>The human at y 1 with three steal places at its height, the dog at (2, 1, 0), its model
	/// and head under it, the camera at (8, 6, 0), and the monster prefab outside the scene.</summary>
	static void LevelOne()
	{
		var monster = Make("Monster", "Monster", 0, 0, 0);
		Engine.objects.Remove(monster);
		monster.AddComponent<MonsterScript>();

		var human = Make("Human", "Human", -2, 1, 3, 0.5f);
		human.AddComponent<HumanState>().anim = human.AddComponent<Animator>();
		human.AddComponent<HumanPathScript>();
		Make("StealPlace", "stealPlaces", -2, 1, -3, 0.5f);
		Make("StealPlace", "stealPlaces", 1, 1, -4, 0.5f);
		Make("StealPlace", "stealPlaces", 0, 1, 3, 0.5f);

		var dog = Make("Dog", "Dog", 2, 1, 0);
		dog.AddComponent<DogManagerScript>();
		var model = Make("DogModel", null, 0, 0, 0, 0.5f, dog.transform);
		model.AddComponent<DogRotateScript>().dogManager = dog.transform;
		// Turned half round, so it looks down -z while the model's y rotation is 0, as Left sets it.
		Make("DogHead", "DogHead", 0, 0, -0.5f, 0, model.transform).transform.localRotation = Quaternion.Euler(0, 180, 0);

		Make("Camera", "MainCamera", 8, 6, 0).AddComponent<CameraScript>();

		var game = new GameObject("Game");
		game.AddComponent<MainGameScript>().monster = monster;
		var ui = game.AddComponent<GameUIScript>();
		ui.timeNoiseTexture = Art("timeNoiseTexture");
		ui.timeBar = Art("timeBar");
		ui.noiseBar = Art("noiseBar");
		ui.pauseMenu = Art("pauseMenu");
		ui.controlsScreen = Art("controlsScreen");
	}

	/// <summary>One line: frames, then key names held through them and "click X Y" in the first.</summary>
	public static string Step(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var keys = new List<KeyCode>();
		(float x, float y)? click = null;
		if (words.Length == 0 || !int.TryParse(words[0], out int frames) || frames < 0)
			return "can't read: " + line;
		for (int i = 1; i < words.Length; i++)
			if (words[i] == "click" && i + 2 < words.Length && float.TryParse(words[i + 1], out float x) && float.TryParse(words[i + 2], out float y))
			{
				click = (x, y);
				i += 2;
			}
			else if (Enum.TryParse(words[i], out KeyCode key) && Enum.IsDefined(key))
				keys.Add(key);
			else
				return "can't read: " + line;
		Engine.Run(frames, keys, click);
		return Show();
	}

	public static string Show()
	{
		var text = new StringBuilder("[" + Engine.scene + "]");
		if (Engine.scene == "LevelOne")
		{
			text.Append($" time {MainGameScript.timeLeft:F2} noise {MainGameScript.currentNoise:F2} of {MainGameScript.maxNoise} timeScale {Time.timeScale}");
			var dog = GameObject.FindGameObjectWithTag("Dog");
			var human = GameObject.FindGameObjectWithTag("Human");
			text.Append($"\ndog {dog.transform.position} head facing {GameObject.FindGameObjectWithTag("DogHead").transform.forward}");
			text.Append($"\nhuman {human.transform.position} y rotation {human.transform.rotation.eulerAngles.y:F0} state {human.GetComponent<HumanState>().state}");
			foreach (var monster in GameObject.FindGameObjectsWithTag("Monster"))
				text.Append($"\nmonster {monster.transform.position}");
		}
		foreach (var (what, rect) in GUI.drawn)
			text.Append($"\n  {what} {rect}");
		return text.ToString();
	}
}
