// The example host: starts the stand-in server, opens the game's first scene and runs the frames,
// taking a player's typed commands, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static readonly List<Text> changed = new List<Text>();

	public static void Main()
	{
		string server = Environment.GetEnvironmentVariable("GAME_SERVER") ?? GameServer.Start("http://127.0.0.1:0").Urls.First();
		//the promo servers' names reach the stand-in server through the proxy setting
		Environment.SetEnvironmentVariable("http_proxy", server);
		if (int.TryParse(Environment.GetEnvironmentVariable("SEED"), out int seed)) UnityEngine.Random.InitState(seed);
		Engine.TextChanged = text => changed.Add(text);
		Scenes.Register(server);
		Scenes.Boot();
		Engine.RunFrames(1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (words[0] == "quit") break;
			try { Run(words); }
			catch (Exception e) { Console.WriteLine("! " + e.Message); }
			//the texts that changed on screen, as they are now
			foreach (Text text in changed.Distinct().Where(t => t && t.gameObject.activeInHierarchy && OnScreen(t.transform))) Console.WriteLine("[text] " + text.name + ": " + text.text);
			changed.Clear();
		}
		Engine.Broadcast("OnApplicationQuit");
	}

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("nothing named " + name + " on screen");

	static void Run(string[] w)
	{
		string arg = w.Length > 1 ? w[1] : "";
		switch (w[0])
		{
			case "click":
				Button button = Find(arg).GetComponent<Button>() ?? throw new ArgumentException(arg + " is not a button");
				if (button.interactable) button.onClick.Invoke(); else Console.WriteLine("! " + arg + " is not interactable");
				break;
			case "type":
				InputField field = Find(arg).GetComponent<InputField>() ?? throw new ArgumentException(arg + " is not an input field");
				field.text = w.Length > 2 ? w[2] : "";
				field.onEndEdit.Invoke(field.text);
				break;
			case "tap": Engine.Tap(); return;
			case "wait": Engine.RunSeconds(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); return;
			case "scene": Application.LoadLevel(arg); Engine.Frame(); break;
			case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
			case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
			case "pause": Engine.Broadcast("OnApplicationPause", true); break;
			case "resume": Engine.Broadcast("OnApplicationPause", false); break;
			case "show": Show(); break;
			default: throw new ArgumentException("commands: click NAME, type NAME TEXT, tap, wait SECONDS, show, scene NAME, offline, online, pause, resume, quit");
		}
		Engine.Frame();
	}

	//panels are moved off the screen or scaled to nothing when they are closed
	static bool OnScreen(Transform t)
	{
		for (Transform p = t; p != null; p = p.parent) if (p.localScale.x == 0) return false;
		return t.position.x > -100 && t.position.x < 1000 && t.position.y > -200 && t.position.y < 1000;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (Text t in GameObject.Find("Canvas")?.GetComponentsInChildren<Text>() ?? new Text[0])
			if (t.text != "" && OnScreen(t.transform)) Console.WriteLine("  " + t.name + ": " + t.text);
		foreach (string drawn in GUI.drawn) Console.WriteLine("  | " + drawn);
		string buttons = string.Join(", ", (GameObject.Find("Canvas")?.GetComponentsInChildren<Button>() ?? new Button[0]).Where(b => b.interactable && OnScreen(b.transform)).Select(b => b.name));
		if (buttons != "") Console.WriteLine("  buttons: " + buttons);
	}
}
