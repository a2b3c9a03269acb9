// Stand-in for the web servers the game calls, running on loopback:
// the leaderboard server behind scores.example (a small working replacement that keeps scores in memory)
// and the house-ad server behind ads.example (a plain stand-in that always serves one blank ad).
// The game reaches it through HttpClient.DefaultProxy, so requests arrive in absolute form and are matched on path.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public sealed class LoopbackServer : IDisposable
{
	const string Scores = "/HighScore/unicorn/";

	// 1x1 transparent PNG.
	static readonly byte[] BlankPng = Convert.FromBase64String(
		"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=");

	readonly WebApplication app;
	readonly Dictionary<string, (string Name, long Score)> players = new Dictionary<string, (string, long)>();

	public string Url { get; }

	LoopbackServer()
	{
		var builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		app = builder.Build();
		app.Urls.Add("http://127.0.0.1:0");

		app.MapMethods(Scores + "postScore.php", new[] { "GET", "POST" }, async (HttpRequest req) =>
		{
			var form = await ReadForm(req);
			long.TryParse(form("score"), out long score);
			lock (players)
				players[form("uid")] = (form("name"), score);
			return "done";
		});
		app.MapMethods(Scores + "cronHighscores.php", new[] { "GET", "POST" }, () => "done");
		app.MapMethods(Scores + "getnewrecord.php", new[] { "GET", "POST" }, () =>
		{
			lock (players)
				return string.Join("\n", players
					.OrderByDescending(p => p.Value.Score)
					.Take(5)
					.Select((p, i) => p.Value.Name + "$" + p.Value.Score + "$" + (i + 1) + "$" + p.Key));
		});

		app.MapMethods("/md.request.php", new[] { "GET", "POST" },
			() => "ok-vg-http://ads.example/click.php?id=1-vg-http://ads.example/banner.png");
		app.MapMethods("/banner.png", new[] { "GET", "POST" }, () => Results.Bytes(BlankPng, "image/png"));
		app.MapMethods("/click.php", new[] { "GET", "POST" }, () => "https://ads.example/house-game");

		app.StartAsync().GetAwaiter().GetResult();
		Url = app.Urls.First().TrimEnd('/');
	}

	public static LoopbackServer Start()
	{
		return new LoopbackServer();
	}

	static async Task<Func<string, string>> ReadForm(HttpRequest req)
	{
		if (!req.HasFormContentType)
			return key => req.Query[key].ToString();
		var form = await req.ReadFormAsync();
		return key => form[key].ToString();
	}

	public void Dispose()
	{
		app.StopAsync().GetAwaiter().GetResult();
		app.DisposeAsync().AsTask().GetAwaiter().GetResult();
	}
}
