// Stands in for the app's web service (http://www.videoapp.example/api/), which can't be had here.
// The endpoints' answers, computed from the request, the content in data.json and the state kept in
// memory (members, favourites, feedback, new fan posts and their pictures). Every JSON value is a
// string, but for the lists the scripts read (singlelist, doublelist, ameve, pictalk).
using System.Text.Json.Nodes;

namespace VideoApi;

public sealed class ApiState
{
	public sealed class Member
	{
		public string Mid, Phone, Pwd, Mnick, Msex = "", Mpic, Idfa;
		/// <summary>Favourites in the order added: "1:VID" for videos, "3:AMID" for artists.</summary>
		public List<string> Favs = new();
	}
	public sealed record Feedback(string Mid, string Title, string About);
	public sealed record Picture(byte[] Bytes, string Type);

	readonly object gate = new();
	readonly JsonObject data;
	readonly Dictionary<string, Picture> uploads = new();
	readonly List<Member> members = new();
	readonly List<Feedback> feedback = new();
	readonly List<JsonObject> fanPosts; // newest first
	int nextMid = 10001, nextGm;

	public ApiState(string dataFile)
	{
		data = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
		fanPosts = Items("fanposts").OrderByDescending(p => S(p, "time"), StringComparer.Ordinal).ToList();
		foreach (var p in fanPosts) p["playbill"] = Pic("gm/" + S(p, "gmid"));
		nextGm = fanPosts.Count + 1;
	}

	public IReadOnlyList<Member> Members { get { lock (gate) return members.ToList(); } }
	public IReadOnlyList<Feedback> Feedbacks { get { lock (gate) return feedback.ToList(); } }
	public Picture Upload(string path) { lock (gate) return uploads.GetValueOrDefault(path ?? ""); }

	/// <summary>The answer for /api/NAME with the posted fields, null for an unknown NAME.</summary>
	public JsonNode Answer(string name, IReadOnlyDictionary<string, string> form, byte[] file)
	{
		string F(string k) => form.TryGetValue(k, out var v) && v != null ? v : "";
		lock (gate) return name switch
		{
			"version.php" => Version(F("appver"), F("apptype")),
			"login.php" => Login(F),
			"myedit.php" => MyEdit(F("mid"), F("mpic"), F("mnick"), F("msex")),
			"square.php" => Square(F("type"), F("type2")),
			"actor.php" => Actor(F("type"), F("aclass1"), F("aclass2"), F("mid"), F("amid"), F("selym")),
			"favjoin.php" => FavJoin(F("type"), F("subtype"), F("contentid"), F("mid")),
			"myfav.php" => MyFav(F("type"), F("mid")),
			"dannounce.php" => F("type") == "1" ? Charity(F("page")) : new JsonArray(),
			"gm.php" => F("type") == "1" ? Arr(fanPosts.Select(p => Pick(p, "gmid mid mnick time title contents content playbill"))) : new JsonArray(),
			"gm_push.php" => GmPush(F("mid"), F("mtitle"), F("mcontent"), file),
			"news.php" => News(F("type"), F("anid")),
			"video.php" => Video(F("type1"), F("type2"), F("vid"), F("mid")),
			"feeback.php" => FeedBack(F("mid"), F("title"), F("about")),
			_ => null,
		};
	}

	// ---- endpoints ----

	JsonNode Version(string appver, string apptype)
	{
		if (data["versions"]?[apptype] is not JsonObject v) return O("rm", "0", "msg", "未知的系统类别", "newver", "", "appurl", "");
		string newver = S(v, "newver");
		bool old = CompareVersions(appver, newver) < 0;
		return O("rm", old ? "999" : "1", "msg", old ? $"发现新版本 {newver}，请更新后使用" : "已是最新版本",
			"newver", newver, "appurl", S(v, "appurl"));
	}

	/// <summary>Compares dotted versions numerically ("1.10" > "1.9"); missing parts count 0.</summary>
	public static int CompareVersions(string a, string b)
	{
		var x = a.Split('.'); var y = b.Split('.');
		for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
		{
			int p = i < x.Length && int.TryParse(x[i], out var m) ? m : 0, q = i < y.Length && int.TryParse(y[i], out var n) ? n : 0;
			if (p != q) return p.CompareTo(q);
		}
		return 0;
	}

	JsonNode Login(Func<string, string> F)
	{
		string phone = F("phone"), pwd = F("pwd");
		switch (F("type"))
		{
			case "1":
				if (phone == "" || pwd == "" || F("mnick") == "" || F("idfa") == "") return O("rm", "0", "msg", "资料为空");
				if (members.Any(m => m.Phone == phone)) return O("rm", "1", "msg", "帐号已被注册");
				var nm = new Member { Mid = (nextMid++).ToString(), Phone = phone, Pwd = pwd, Mnick = F("mnick"), Idfa = F("idfa") };
				nm.Mpic = Pic("member/" + nm.Mid);
				members.Add(nm);
				return O("rm", "30", "mid", nm.Mid);
			case "3":
				if (phone == "" || pwd == "") return O("rm", "0", "msg", "资料为空");
				var m = members.FirstOrDefault(m => m.Phone == phone && m.Pwd == pwd);
				return m == null ? O("rm", "40", "msg", "帐号或密码错误") : MemberJson("41", m);
			default:
				return O("rm", "0", "msg", "未知的类别");
		}
	}

	static JsonObject MemberJson(string rm, Member m) =>
		O("rm", rm, "mid", m.Mid, "phone", m.Phone, "mnick", m.Mnick, "mname", "", "msex", m.Msex, "mpic", m.Mpic, "birthday", "");

	JsonNode MyEdit(string mid, string mpic, string mnick, string msex)
	{
		if (mid == "" || mnick == "") return O("rm", "0", "msg", "资料为空");
		var m = FindMember(mid);
		if (m == null) return O("rm", "10", "msg", "无此会员");
		m.Mnick = mnick;
		if (msex != "") m.Msex = msex;   // the app sends "" for "not chosen" and for "keep the picture"
		if (mpic != "") m.Mpic = mpic;
		return MemberJson("11", m);
	}

	JsonNode Square(string type, string type2)
	{
		var all = Items("square");
		List<JsonObject> ranked = type != "1" ? new() : type2 switch
		{
			"1" => all.OrderByDescending(x => S(x, "vmtime"), StringComparer.Ordinal).ToList(),
			"2" => all.OrderByDescending(x => Num(S(x, "cools"))).ToList(),
			"3" => all.Where(x => Num(S(x, "rec")) > 0).OrderBy(x => Num(S(x, "rec"))).ToList(),
			_ => new List<JsonObject>(),
		};
		var rows = ranked.Select(x => Pick(x, "vmetid vmid mid mnick mname cools vmdes")
			.With("mpic", Pic("member/" + S(x, "mid"))).With("vmecover2", Pic("square/" + S(x, "vmid")))).ToList();
		return new JsonObject
		{
			["singlelist"] = Arr(rows.Where((_, i) => i % 2 == 0)),
			["doublelist"] = Arr(rows.Where((_, i) => i % 2 == 1)),
		};
	}

	const string ArtistFields = "amid aclass1 aclass2 aname aename abirthd abirthp star";

	JsonNode Actor(string type, string aclass1, string aclass2, string mid, string amid, string selym)
	{
		if (type == "1")
			return Arr(Items("artists").Where(a => S(a, "aclass1") == aclass1 && S(a, "aclass2") == aclass2)
				.Select(a => ArtistRow(a, mid)));
		var a = Items("artists").FirstOrDefault(a => S(a, "amid") == amid);
		if (type == "2")
		{
			if (a == null) return O("rm", "0", "msg", "无此艺人");
			string id = S(a, "amid");
			return ArtistRow(a, mid).With("rm", "1").With("astage", S(a, "astage")).With("info", S(a, "info"))
				.With("history", S(a, "history")).With("record", S(a, "record")).With("music", S(a, "music"))
				.With("playbill1", Pic($"artist/{id}_1")).With("playbill2", Pic($"artist/{id}_2")).With("playbill3", Pic($"artist/{id}_3"))
				.With("video", $"{ApiServer.Site}/media/{id}.mp4").With("pk360", Pic($"artist/{id}_360"));
		}
		if (type == "3")
		{
			var events = (a?["events"]?.AsArray().Select(e => e.AsObject()) ?? [])
				.Where(e => S(e, "aestime").StartsWith(selym, StringComparison.Ordinal))
				.Select(e => Pick(e, "aetid aetitle aestime aeetime aelocation aecontent aenote").With("eventscr", Pic("event/" + S(e, "aetid"))))
				.ToList();
			return new JsonObject { ["am"] = events.Count > 0 ? "1" : "0", ["amid"] = amid, ["ameve"] = Arr(events) };
		}
		return O("rm", "0", "msg", "未知的类别");
	}

	JsonObject ArtistRow(JsonObject a, string mid) =>
		Pick(a, ArtistFields).With("playbillc", Pic("artist/" + S(a, "amid") + "c")).With("favorite", Fav(mid, "3:" + S(a, "amid")));

	JsonNode FavJoin(string type, string subtype, string contentid, string mid)
	{
		var m = FindMember(mid);
		bool exists = type switch
		{
			"1" => FindVideo(contentid) is { } v && S(v, "type2") == subtype, // a video comes with its kind; an artist with "0"
			"3" => Items("artists").Any(a => S(a, "amid") == contentid),
			_ => false,
		};
		if (m == null || !exists) return O("rm", "20", "msg", "加入失败");
		string key = type + ":" + contentid;
		if (m.Favs.Remove(key)) return O("rm", "11", "msg", "取消成功");
		m.Favs.Add(key);
		return O("rm", "21", "msg", "加入成功");
	}

	JsonNode MyFav(string type, string mid)
	{
		var m = FindMember(mid);
		if (m == null || (type != "1" && type != "3")) return new JsonArray();
		var ids = m.Favs.Where(k => k.StartsWith(type + ":")).Select(k => k[2..]);
		return type == "1"
			? Arr(ids.Select(FindVideo).Where(v => v != null).Select(v => VideoRow(v, mid)))
			: Arr(ids.Select(id => Items("artists").FirstOrDefault(a => S(a, "amid") == id)).Where(a => a != null).Select(a => ArtistRow(a, mid)));
	}

	JsonNode Charity(string page)
	{
		int p = page == "" ? 1 : Num(page);
		if (p < 1) return new JsonArray();
		return Arr(Items("charity").Skip((p - 1) * 10).Take(10)
			.Select(d => Pick(d, "danid dantitle danstime danetime danlocation dancontent dancontents").With("danpics", Pic("charity/" + S(d, "danid")))));
	}

	JsonNode GmPush(string mid, string mtitle, string mcontent, byte[] file)
	{
		if (mid == "" || mtitle == "" || mcontent == "" || file == null || file.Length == 0) return O("rm", "0", "msg", "资料为空");
		var m = FindMember(mid);
		if (m == null) return O("rm", "10", "msg", "无此会员");
		string gmid = "G" + (nextGm++).ToString("00");
		bool jpeg = file.Length > 1 && file[0] == 0xFF && file[1] == 0xD8;
		string path = $"/pic/gm/{gmid}.{(jpeg ? "jpg" : "png")}";
		uploads[path] = new Picture(file, jpeg ? "image/jpeg" : "image/png");
		fanPosts.Insert(0, O("gmid", gmid, "mid", mid, "mnick", m.Mnick, "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
			"title", mtitle, "contents", mtitle, "content", mcontent, "playbill", ApiServer.Site + path));
		return O("rm", "11", "msg", "发布成功", "gmid", gmid, "playbill", ApiServer.Site + path);
	}

	JsonNode News(string type, string anid)
	{
		var news = Items("news");
		if (type == "3") return Arr(news.Select(n => Pick(n, "vmetid vmetname").With("vmecover1", Pic("news/" + S(n, "vmetid")))));
		if (type == "2")
			return Arr(news.Where(n => S(n, "vmetid") == anid)
				.Select(n => Pick(n, "title stime location content").With("anid", anid).With("pic", Pic("news/" + anid + "_page"))));
		return new JsonArray();
	}

	const string VideoFields = "vid type2 title playtime channel types director writer host mainactor publish producer sponsor";

	JsonObject VideoRow(JsonObject v, string mid) =>
		Pick(v, VideoFields).With("playbill", Pic("video/" + S(v, "vid"))).With("favorite", Fav(mid, "1:" + S(v, "vid")));

	JsonNode Video(string type1, string type2, string vid, string mid)
	{
		if (type1 == "1") return Arr(Items("videos").Where(v => S(v, "type2") == type2).Select(v => VideoRow(v, mid)));
		var v = FindVideo(vid);
		if (v == null) return new JsonArray();
		switch (type1)
		{
			case "2":
				return Arr([VideoRow(v, mid).With("info", S(v, "info")).With("video", $"{ApiServer.Site}/media/{vid}.mp4")]);
			case "3":
				int i = 0;
				return Arr(v["stills"].AsArray().Select(c => O("picid", (++i).ToString(), "pic", Pic($"video/{vid}_s{i}"),
					"pics", Pic($"video/{vid}_t{i}"), "caption", (string)c, "share", $"{ApiServer.Site}/share/{vid}")));
			case "4":
				return Arr(v["reviews"].AsArray().Select(r => r.AsObject()).Select(r => Pick(r, "vtid reviewer notice").With("pictalk",
					Arr(Enumerable.Range(1, Num(S(r, "pictalk"))).Select(k => O("pic", Pic($"review/{S(r, "vtid")}_{k}")))))));
			default:
				return new JsonArray();
		}
	}

	JsonNode FeedBack(string mid, string title, string about)
	{
		if (title == "" || about == "") return O("rm", "0", "msg", "标题或内容为空");
		feedback.Add(new Feedback(mid, title, about));
		return O("rm", "1", "msg", "感谢您的意见");
	}

	// ---- helpers ----

	Member FindMember(string mid) => mid == "" ? null : members.FirstOrDefault(m => m.Mid == mid);
	JsonObject FindVideo(string vid) => Items("videos").FirstOrDefault(v => S(v, "vid") == vid);
	string Fav(string mid, string key) => FindMember(mid)?.Favs.Contains(key) == true ? "1" : "0";
	IEnumerable<JsonObject> Items(string key) => data[key].AsArray().Select(n => n.AsObject());

	static string Pic(string name) => $"{ApiServer.Site}/pic/{name}.png";
	static int Num(string s) => int.TryParse(s, out var n) ? n : 0;
	static string S(JsonObject o, string key) => o[key] is JsonValue v ? (v.TryGetValue<string>(out var s) ? s : v.ToJsonString()) : "";
	static JsonObject Pick(JsonObject src, string keys)
	{
		var o = new JsonObject();
		foreach (var k in keys.Split(' ')) o[k] = S(src, k);
		return o;
	}
	static JsonObject O(params string[] kv)
	{
		var o = new JsonObject();
		for (int i = 0; i < kv.Length; i += 2) o[kv[i]] = kv[i + 1];
		return o;
	}
	static JsonArray Arr(IEnumerable<JsonNode> items) => new(items.ToArray());
}

static class JsonObjectExtensions
{
	public static JsonObject With(this JsonObject o, string key, JsonNode value) { o[key] = value; return o; }
}
