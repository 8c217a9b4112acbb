// Plain stand-in for the game's server and the promo/content server, which cannot be had here: a small
// web server on loopback that keeps its players in memory. It registers players, stores their scores
// (all-time and today's), ranks the leaderboard, and serves the promo JSON and images from data/.
// Requests for the promo servers' own host names reach it through the http_proxy setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;

public class GameServer
{
	class Player
	{
		public string uid, key, name, dId;
		public int win, tie, lost, count;
		public readonly Dictionary<string, int[]> daily = new Dictionary<string, int[]>();
	}

	readonly List<Player> players = new List<Player>();
	static string Today => DateTime.UtcNow.ToString("yyyy-MM-dd");

	public static void Main(string[] args)
	{
		string url = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:5080";
		WebApplication app = Start(url);
		Console.WriteLine("Stand-in game server listening on " + url);
		app.WaitForShutdown();
	}

	/// <summary>Starts the server on a loopback URL ("http://127.0.0.1:0" takes a free port) and returns it running.</summary>
	public static WebApplication Start(string url)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
		builder.Logging.SetMinimumLevel(LogLevel.Warning);
		builder.WebHost.UseUrls(url);
		WebApplication app = builder.Build();
		var server = new GameServer();
		app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.Combine(AppContext.BaseDirectory, "data")) });
		app.MapPost("/register_user", ctx => Answer(ctx, server.Register));
		app.MapPost("/update_score", ctx => Answer(ctx, server.UpdateScore));
		app.MapPost("/get_leaderboard", ctx => Answer(ctx, server.Leaderboard));
		app.Start();
		return app;
	}

	static async Task Answer(HttpContext ctx, Func<JsonNode, JsonObject> handle)
	{
		string body = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
		JsonObject answer;
		try { answer = handle(JsonNode.Parse(body)); }
		catch (JsonException) { answer = Fail("bad request"); }
		ctx.Response.ContentType = "application/json";
		await ctx.Response.WriteAsync(answer.ToJsonString());
	}

	static JsonObject Fail(string why) => new JsonObject { ["result"] = false, ["message"] = why };
	static string Text(JsonNode n) => n?.ToString() ?? "";
	static int Number(JsonNode n) => int.TryParse(Text(n), out int v) ? v : 0;

	JsonObject Register(JsonNode body)
	{
		string uid = Text(body["uid"]), name = Text(body["pName"]);
		if (uid == "" || name.Trim() == "") return Fail("name required");
		lock (players)
		{
			Player p = players.FirstOrDefault(x => x.uid == uid);
			if (p == null)
			{
				p = new Player { uid = uid, dId = (players.Count + 1).ToString(), key = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant() };
				players.Add(p);
			}
			p.name = name;
			return new JsonObject { ["result"] = true, ["data"] = new JsonObject { ["key"] = p.key, ["dId"] = p.dId, ["name"] = p.name } };
		}
	}

	JsonObject UpdateScore(JsonNode body)
	{
		lock (players)
		{
			Player p = players.FirstOrDefault(x => x.dId == Text(body["dId"]));
			if (p == null) return Fail("unknown player");
			int win = Number(body["win"]), tie = Number(body["tie"]), lost = Number(body["lost"]);
			string hash = Convert.ToHexString(SHA1.HashData(Encoding.ASCII.GetBytes(win + p.key))).ToLowerInvariant();
			if (Text(body["hash"]) != hash) return Fail("bad hash");
			if (Text(body["pName"]) != "") p.name = Text(body["pName"]);
			if (Text(body["daily"]) == "1")
			{
				int[] today = p.daily.TryGetValue(Today, out int[] d) ? d : p.daily[Today] = new int[3];
				today[0] += win; today[1] += tie; today[2] += lost;
				return new JsonObject { ["result"] = true };
			}
			int count = Number(body["p_count"]);
			if (p.count > count)
				return new JsonObject { ["result"] = true, ["getScore"] = true, ["win"] = p.win, ["tie"] = p.tie, ["lost"] = p.lost, ["count"] = p.count };
			p.win = win; p.tie = tie; p.lost = lost; p.count = count;
			return new JsonObject { ["result"] = true, ["getScore"] = false };
		}
	}

	JsonObject Leaderboard(JsonNode body)
	{
		lock (players)
		{
			string dId = Text(body["dId"]);
			var all = players.Select(p => (p, s: new[] { p.win, p.tie, p.lost })).ToList();
			var daily = players.Where(p => p.daily.ContainsKey(Today)).Select(p => (p, s: p.daily[Today])).ToList();
			return new JsonObject
			{
				["result"] = true,
				["data"] = new JsonObject
				{
					["leaderboard"] = Rows(Ranked(all), false),
					["leaderboardDaily"] = Rows(Ranked(daily), false),
					["position"] = Rows(Ranked(all).Where(r => r.p.dId == dId), true),
					["positionDaily"] = Rows(Ranked(daily).Where(r => r.p.dId == dId), true),
				}
			};
		}
	}

	//ranked by wins, then ties, then fewest losses
	static List<(Player p, int[] s, int rank)> Ranked(List<(Player p, int[] s)> rows) =>
		rows.OrderByDescending(r => r.s[0]).ThenByDescending(r => r.s[1]).ThenBy(r => r.s[2]).Select((r, i) => (r.p, r.s, i + 1)).ToList();

	static JsonArray Rows(IEnumerable<(Player p, int[] s, int rank)> rows, bool withRank) => new JsonArray(rows.Select(r =>
	{
		var row = new JsonObject { ["name"] = r.p.name, ["win"] = r.s[0], ["tie"] = r.s[1], ["lost"] = r.s[2] };
		if (withRank) row["rank"] = r.rank;
		return (JsonNode)row;
	}).ToArray());
}
