// Game-server stand-in (plain, not the game's server): a small HTTP server on 127.0.0.1 that keeps
// in memory every form the menu posts and answers from what it keeps, with no canned rows. It
// listens on the port GAME_SERVER_PORT names (18080 by default, the port of the data file's server
// URLs). The form fields and board names are the data file's strings, read from it by index.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using UnityEngine;

public static class GameServer
{
	// A post as it came (the route, the form with the UID the server gave it), and its Unix time.
	public class Post { public string Route; public Dictionary<string, string> Form; public long Time; }
	public static readonly List<Post> Posts = new List<Post>();
	// What the version check hears: the newest version (null: the version the game sends) and the status.
	public static string Version, Status = "normal";
	// Seconds added to the server clock that init reports.
	public static long ClockShift;
	static HttpListener listener;
	static Dictionary<int, string> S;
	static int lastUid;
	// The ranking boards in the drop-down's order, daily then total, and the post that fills each:
	// a score post's gauge (S113) or a record post's type (S132). Scenes (TScenes), gift, multi and
	// the two score gauges pair up by name; the other four record types (S117–S120) are paired
	// with the remaining boards in reverse order, as the placeholder names give no other clue.
	static string[] daily, total, kinds;

	// A new, empty server; a running one is stopped first.
	public static void Start()
	{
		Stop();
		lock (Posts) { Posts.Clear(); lastUid = 0; }
		if (S == null)
		{
			S = XDocument.Parse(((TextAsset)Resources.Load("xml/GameData", typeof(TextAsset))).text).Root.Elements("S")
				.ToDictionary(e => (int)e.Attribute("ID"), e => (string)e.Attribute("Value"));
			daily = new[] { S[159], S[162], S[164], S[166], S[168], S[156], S[106], "D_Gift", "D_Multi" };
			total = new[] { S[199], S[149], S[150], S[172], "TScenes", S[155], S[105], "TGift", "TMulti" };
			kinds = new[] { S[120], S[119], S[118], S[117], S[116], "0", "1", "gift", "multi" };
		}
		var l = listener = new HttpListener();
		l.Prefixes.Add("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "18080") + "/");
		l.Start();
		new Thread(() => Serve(l)) { IsBackground = true }.Start();
	}

	public static void Stop() { listener?.Close(); listener = null; }

	static void Serve(HttpListener l)
	{
		while (true)
		{
			HttpListenerContext c;
			try { c = l.GetContext(); } catch (Exception) { return; } // closed
			string text;
			try { text = Answer(c.Request.Url.AbsolutePath.Trim('/'), HttpUtility.ParseQueryString(new StreamReader(c.Request.InputStream).ReadToEnd())); }
			catch (Exception e) { text = null; Console.Error.WriteLine("game server: " + e.Message); }
			c.Response.StatusCode = text == null ? 500 : 200;
			c.Response.Close(Encoding.UTF8.GetBytes(text ?? ""), false);
		}
	}

	static string Answer(string route, System.Collections.Specialized.NameValueCollection q)
	{
		var form = q.AllKeys.ToDictionary(k => k, k => q[k]);
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + ClockShift;
		lock (Posts)
		{
			bool known = int.TryParse(form.GetValueOrDefault(S[93]), out int uid) && uid >= 1 && uid <= lastUid;
			switch (route)
			{
				case "init":
					return string.Join("_", "PassInit" + (known ? 1 : 0), now, Version ?? form[S[136]], "", "", "", "", "", 0, "", Status);
				case "ranking":
					return Ranking(form);
				case "score":
				case "indiv":
					if (!known) form[S[93]] = (++lastUid).ToString();
					Posts.Add(new Post { Route = route, Form = form, Time = now });
					return route == "indiv" ? "done0_" + form[S[93]] : known ? "done0" : "done1_" + form[S[93]];
				case "coins":
				case "purchase":
				case "text":
				case "device":
					Posts.Add(new Post { Route = route, Form = form, Time = now });
					return "done";
				default:
					throw new Exception("no route " + route);
			}
		}
	}

	// Each player's latest post of the board's kind, best first: name, score and the value of the
	// field the query names in S133 (the car of a score post), one row a line.
	static string Ranking(Dictionary<string, string> q)
	{
		int i = Array.IndexOf(daily, q[S[132]]);
		bool isDaily = i >= 0;
		if (!isDaily) i = Array.IndexOf(total, q[S[132]]);
		var rows = Posts.Where(p => i >= 0 && (p.Route == "score" ? p.Form[S[113]] : p.Route == "indiv" ? p.Form[S[132]] : null) == kinds[i])
			.GroupBy(p => p.Form[S[93]]).Select(g => g.Last())
			.Where(p => !isDaily || p.Time >= long.Parse(q[S[135]]))
			.Select(p => (name: p.Form[S[95]], score: int.Parse(p.Form[p.Route == "score" ? S[isDaily ? 156 : 155] : S[isDaily ? 145 : 144]]), car: p.Form.GetValueOrDefault(q[S[133]], "0")))
			.OrderByDescending(r => r.score).Take(int.Parse(q[S[130]])).ToList();
		return rows.Count == 0 ? "Empty" : string.Concat(rows.Select(r => r.name + "\t" + r.score + "\t" + r.car + "\n"));
	}
}
