// Drives the game as the example host does: its scene builders, typed clicks, text and taps.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static readonly string Server;
	public static StringWriter Log = new StringWriter();

	static Play()
	{
		Server = GameServer.Start("http://127.0.0.1:0").Urls.First();
		Environment.SetEnvironmentVariable("http_proxy", Server);
		Scenes.Register(Server);
	}

	/// <summary>A new run of the game, on a new device unless the same data is kept.</summary>
	public static void Start(string scene = "IntroScene", bool keepData = false, string device = null)
	{
		Engine.Reset();
		ThirdParties.bannerView = null;
		ThirdParties.interstitial = null;
		if (!keepData) Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		SystemInfo.deviceUniqueIdentifier = device ?? Guid.NewGuid().ToString();
		Log = new StringWriter();
		Console.SetOut(Log);
		Scenes.Boot();
		Engine.RunFrames(5);
		if (scene == "IntroScene") return;
		Application.LoadLevel(scene);
		Engine.RunFrames(5);
	}

	public static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no " + name);
	public static T Get<T>(string name) => Find(name).GetComponent<T>();
	public static string Text(string name) => Get<Text>(name).text;

	public static void Click(string name, int frames = 1)
	{
		Button button = Get<Button>(name);
		Assert.True(button.interactable, name + " is not interactable");
		button.onClick.Invoke();
		Engine.RunFrames(frames);
	}

	public static void Type(string name, string text)
	{
		InputField field = Get<InputField>(name);
		field.text = text;
		field.onEndEdit.Invoke(text);
		Engine.Frame();
	}

	/// <summary>Registers a player from the menu's name panel.</summary>
	public static void Register(string name)
	{
		Start("MenuScene");
		Type("NameInput", name);
		Click("ContinueName", 5);
	}

	/// <summary>From the menu: picks AUS against IND, and gets the target.</summary>
	public static void ToMatchSelection()
	{
		Click("Play", 10);
		Click("urUp", 30);
		Click("nextButton", 60);
	}

	/// <summary>From the menu: picks AUS against IND and opens AUS's batting scene.</summary>
	public static void ToMatch()
	{
		ToMatchSelection();
		Click("Skip", 5);
	}

	/// <summary>Calls the stand-in server as the game does.</summary>
	public static JsonNode Post(string path, JsonObject body)
	{
		using var http = new HttpClient();
		HttpResponseMessage res = http.PostAsync(Server + path, new StringContent(body.ToJsonString())).Result;
		return JsonNode.Parse(res.Content.ReadAsStringAsync().Result);
	}

	public static string Hash(int win, string key) => Convert.ToHexString(SHA1.HashData(Encoding.ASCII.GetBytes(win + key))).ToLowerInvariant();
}

/// <summary>A test fails, too, when a script threw while it ran (the engine logs and passes over those, as Unity does).</summary>
public abstract class GameTest : IDisposable
{
	public void Dispose() => Assert.Empty(Engine.errors);
}
