// The game's start. In Unity the engine loads a scene and calls the scripts; here this host does
// that part: it registers the game's scenes with the engine stand-in, built from the scripts as a
// scene file would place them (art and sounds are blank placeholders), loads "Home" and plays it
// from commands on standard input, one a line: tap NAME, drag NAME TARGET, wait SECONDS.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main() { Play(Console.In); }

	public static void Play(TextReader input)
	{
		Engine.Scene("Home", Home);
		Engine.Scene("Loading", Loading);
		Engine.Scene("Play2", Play2);
		Application.LoadLevel("Home");
		Engine.Step();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line);
			Console.Write(Do(words));
			// What the command started plays out.
			Engine.Run(2);
		}
	}

	/// <summary>Carries out one command; says why when it can't.</summary>
	static string Do(string[] words)
	{
		GameObject[] named = new GameObject[words.Length];
		for (int i = 1; i < words.Length && words[0] != "wait"; i++)
			if ((named[i] = GameObject.Find(words[i])) == null) return "No " + words[i] + " in the scene\n";
		if (words[0] == "tap" && words.Length == 2) Tap(named[1]);
		else if (words[0] == "drag" && words.Length == 3) Drag(named[1], named[2].transform.position);
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Run(seconds);
		else return "Unknown command; try tap NAME, drag NAME TARGET or wait SECONDS\n";
		return "";
	}

	public static void Tap(GameObject thing)
	{
		Engine.Press(thing.transform.position);
		Engine.Release();
	}

	/// <summary>Presses on the thing, moves to the point over a few frames and lets go.</summary>
	public static void Drag(GameObject thing, Vector3 to)
	{
		Vector3 from = thing.transform.position;
		Engine.Press(from);
		for (int i = 1; i <= 5; i++) Engine.Move(from + (to - from) * (i / 5f));
		Engine.Release();
	}

	public static AudioClip Clip(string name) { return new AudioClip(name, 1); }

	/// <summary>An object that shows a sprite and can be touched.</summary>
	public static GameObject Thing(string name, float x, float y)
	{
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, 0);
		thing.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		thing.AddComponent<Collider2D>();
		return thing;
	}

	/// <summary>The GameManager as the game's scenes hold it, playing the background music.</summary>
	public static GameManager Manager()
	{
		var manager = new GameObject("GameManager");
		manager.AddComponent<AudioSource>();
		var game = manager.AddComponent<GameManager>();
		game.backMusic = new[] { new AudioClip("music", 120) };
		game.Au_good = new[] { Clip("good") };
		game.Au_dressUp = new[] { Clip("dressUp") };
		game.TouchEffect = Engine.Prefab("TouchEffect");
		game.changeBackGround(0);
		return game;
	}

	static void Home()
	{
		Manager();
		var play = Thing("Play", 0, 0);
		var pulse = play.AddComponent<ScaleEffect>();
		pulse.targetScale = new Vector3(1.1f, 1.1f, 1);
		pulse.time = 1;
		pulse.loopType = iTween.LoopType.pingPong;
		var next = play.AddComponent<nextScene>();
		next.nameLever = "Play2";
		next.soundOnClick = Clip("click");
		next.autoPlay = false;
		next.useLoad = true;
	}

	static void Loading()
	{
		var app = new GameObject("LoadAdsApp");
		app.AddComponent<MyAdsManager>();
		app.AddComponent<LoadRemotePolicy>();
		new GameObject("panel").AddComponent<Animator>();
		new GameObject("Canvas");
		new GameObject("Loading").AddComponent<LoadingScript>();
	}

	static void Play2()
	{
		Manager();
		Thing("Bag", 0, 2).collider2D.size = new Vector3(3, 2, 1);
		var next = Thing("btnNext", 5, 3).AddComponent<nextScene>();
		next.nameLever = "Home";
		next.autoPlay = false;
		next.gameObject.SetActive(false);
		var manager = new GameObject("Play2Manager").AddComponent<Play2Manager>();
		manager.btnNext = next.gameObject;
		manager.effectObject = Engine.Prefab("Stars");
		manager.changer = new List<ChangeSpriteWhenMove>();
		string[] items = { "Book", "Pencil", "Ruler" };
		for (int i = 0; i < items.Length; i++)
		{
			var item = Thing(items[i], 4 * i - 4, -3);
			item.AddComponent<Drag>();
			var changer = item.AddComponent<ChangeSpriteWhenMove>();
			changer.stage2 = new Sprite(items[i] + "Moving");
			changer.soundPlay = Clip("drop");
			manager.changer.Add(changer);
			var hint = new GameObject(items[i] + "Hint");
			hint.AddComponent<SpriteRenderer>();
			var check = new GameObject(items[i] + "Check");
			check.transform.position = new Vector3(4 * i - 4, -5, 0);
			check.AddComponent<SpriteRenderer>();
			var checker = check.AddComponent<Checker>();
			checker.changer = changer;
			checker.Hint = hint;
		}
	}
}
