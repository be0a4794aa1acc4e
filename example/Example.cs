// The start: plays the engine's part. It builds the scene in code, runs frames from typed input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Example {
	// Width of a background panel's collider; panels are drawn 4 times as wide, as the background scripts count
	const float panelWidth = 2;

	static GameObject Add(string name, string tag, float x, float y, float width = 1) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<BoxCollider2D>().size = new Vector2(width, 1);
		return o;
	}

	static T Blank<T>(string name) where T : UnityEngine.Object, new() {
		return new T { name = name };
	}

	// Builds the level anew
	public static void Load() {
		Engine.scene.Clear();
		Engine.drawn.Clear();
		Application.levelToLoad = null;

		GameObject cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(4, 0, -10);
		movement_spider_swipe swipe = cam.AddComponent<movement_spider_swipe>();
		swipe.emptyTex = Blank<Texture2D>("emptyTex");
		swipe.fullTex = Blank<Texture2D>("fullTex");
		gui_buttons buttons = cam.AddComponent<gui_buttons>();
		buttons.menuImage = Blank<Texture2D>("menuImage");
		buttons.restartImage = Blank<Texture2D>("restartImage");
		cam.AddComponent<movement_track_cam>();

		GameObject spider = Add("Spider", "Player", 0, 0);
		spider.AddComponent<Rigidbody2D>();
		spider.AddComponent<AudioSource>();
		movement_spider_fly fly = spider.AddComponent<movement_spider_fly>();
		fly.aud1 = Blank<AudioClip>("aud1");
		fly.aud2 = Blank<AudioClip>("aud2");
		fly.aud3 = Blank<AudioClip>("aud3");
		fly.aud4 = Blank<AudioClip>("aud4");
		fly.aud5 = Blank<AudioClip>("aud5");

		GameObject play = new GameObject("Play");
		play.AddComponent<Renderer>();
		play.AddComponent<onload_playbuttons>();

		// The edge triggers follow the spider below its path, where only the panels pass them
		float edge = panelWidth * 4 * 18 / 2 + panelWidth;
		GameObject left = Add("Left edge", "Untagged", -edge, -4);
		left.AddComponent<movement_track_cam>();
		left.AddComponent<movement_background_left>();
		GameObject right = Add("Right edge", "Untagged", edge, -4);
		right.AddComponent<movement_track_cam>();
		right.AddComponent<movement_background_right>();
		for (int i = 0; i < 18; i++) {
			Add("Background", "Untagged", (i - 8.5f) * panelWidth * 4, -4, panelWidth);
		}

		// Pickups and obstacles along the spider's path
		string[] pickups = { "HP5", "HP10", "HP15", "HP20", "HP25", "HP25", "HP25", "HP25", "HP25" };
		for (int i = 0; i < pickups.Length; i++) {
			Add(pickups[i], pickups[i], 50 * (i + 1), 0);
		}
		Add("Giraffe", "Giraffe", 125, 0);
		Add("boom", "boom", 225, 0);
		Add("Schildpad", "Schildpad", 475, 0);
	}

	// Runs one line of typed input; returns the screen line, or null when the game quits
	public static string Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = words.Length > 1 && words[0] == "wait" ? int.Parse(words[1]) : 1;
		for (int i = 0; i < frames; i++) {
			if (words.Length > 2) {
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
			}
			Input.down = words[0] == "down";
			Input.up = words[0] == "up";
			Input.escape = words[0] == "escape";
			Engine.Frame();
			if (Application.quit) {
				return null;
			}
			if (Application.levelToLoad != null) {
				Load();
			}
		}
		return Screen();
	}

	// One line of what the screen shows
	static string Screen() {
		List<string> shown = new List<string>();
		foreach (GameObject o in Engine.scene) {
			GUIText text = o.guiText;
			Vector3 p = o.transform.position;
			if (text != null && !string.IsNullOrEmpty(text.text) && p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1) {
				shown.Add("\"" + text.text + "\" at " + p.x + "," + p.y);
			}
			if (o.renderer != null && o.renderer.enabled) {
				shown.Add(o.name);
			}
		}
		shown.AddRange(Engine.drawn);
		Transform spider = GameObject.Find("Spider").transform;
		shown.Add("camera " + Math.Round(GameObject.Find("Main Camera").transform.position.x, 2));
		shown.Add("spider " + Math.Round(spider.position.x, 2) + "," + Math.Round(spider.position.y, 2) + " tilt " + Math.Round(spider.rotation.eulerAngles.z, 2));
		IEnumerable<float> panels = Engine.scene.Where(o => o.name == "Background").Select(o => o.transform.position.x);
		shown.Add("background " + (panels.Min() - panelWidth * 2) + ".." + (panels.Max() + panelWidth * 2));
		return string.Join(" | ", shown);
	}

	public static void Main() {
		Load();
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim() == "") {
				continue;
			}
			string screen = Run(line);
			if (screen == null) {
				Console.WriteLine("quit");
				return;
			}
			Console.WriteLine(screen);
		}
	}
}
