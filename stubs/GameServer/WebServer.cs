// Stand-in for the game's web server: answers each PHP endpoint the game calls (by the file name at the
// end of the path) from a small in-memory store of accounts, and serves the map bundles in maps/ as files.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

/// <summary>
/// Serves each request on a thread-pool worker. A name ending in .php is answered by Endpoint while
/// one lock is held over all the in-memory state; null gives 404 and a refusal gives 403. Any other
/// name is read as a file from the maps folder beside the executable. Form fields are read from the
/// request body alone, never from the query string, and fields whose names start with pass are kept
/// out of the console log. Accounts are keyed by their exact name and last only as long as the
/// process.
/// </summary>
public class WebServer
{
	class Account
	{
		public string Name, Password, Email = "", Clan = "", Banned = "";
		public int Score;
	}

	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
	readonly Dictionary<string, string> online = new Dictionary<string, string>();
	readonly List<string> banLog = new List<string>();
	readonly HashSet<string> moderators;
	readonly string version, country, maps;
	readonly object store = new object();

	/// <param name="version">the game version version2.php gives; null: it answers 404</param>
	/// <param name="country">what geo.php gives</param>
	/// <param name="moderators">the names isModerator.php answers "true" for, the only accounts whose ban (with their password) playerBan.php takes</param>
	public WebServer(int port, string version, string country, IEnumerable<string> moderators)
	{
		this.version = version;
		this.country = country ?? "";
		this.moderators = new HashSet<string>(moderators);
		maps = Path.Combine(AppContext.BaseDirectory, "maps");
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	public void Start()
	{
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Close(); }

	void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); } catch (Exception) { return; }
			// A caller that went away, or a stop, before the answer was written ends only that request.
			ThreadPool.QueueUserWorkItem(_ => { try { Answer(context); } catch (Exception) { } });
		}
	}

	void Answer(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		string file = request.Url.AbsolutePath.Substring(request.Url.AbsolutePath.LastIndexOf('/') + 1);
		NameValueCollection form = new NameValueCollection();
		if (request.HasEntityBody)
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
				form = HttpUtility.ParseQueryString(reader.ReadToEnd());
		byte[] body;
		int status = 200;
		if (file.EndsWith(".php"))
		{
			string text;
			bool refused;
			lock (store) text = Endpoint(file, form, out refused);
			if (text == null) { status = 404; text = "Not Found"; }
			else if (refused) status = 403;
			body = Encoding.UTF8.GetBytes(text);
			Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath + " " + string.Join(" ", form.AllKeys.Where(k => !k.StartsWith("pass")).Select(k => k + "=" + form[k])) + " -> " + status + " " + text.Replace("\n", "|"));
		}
		else
		{
			string path = Path.Combine(maps, file);
			bool found = file.Length > 0 && File.Exists(path);
			status = found ? 200 : 404;
			body = found ? File.ReadAllBytes(path) : Encoding.UTF8.GetBytes("Not Found");
			Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath + " -> " + status);
		}
		context.Response.StatusCode = status;
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	Account Find(string name)
	{
		Account a;
		return name != null && accounts.TryGetValue(name, out a) ? a : null;
	}

	// The answer of one endpoint, or null for 404; refused: the caller may not do this (403).
	string Endpoint(string file, NameValueCollection form, out bool refused)
	{
		refused = false;
		Account user = Find(form["user"]), userx = Find(form["userx"]);
		switch (file)
		{
			case "login5.php":
				if (user == null) return "Username does not exist";
				return user.Password == (form["password"] ?? "") ? "login-SUCCESS" : "Password does not match";
			case "register.php":
				if (user != null) return "User not available";
				accounts[form["user"] ?? ""] = new Account { Name = form["user"] ?? "", Password = form["password"] ?? "", Email = form["email"] ?? "" };
				return "Account created";
			case "displayUser.php":
				return user == null ? "" : user.Score.ToString();
			case "displayBanned.php":
				return user == null ? "" : user.Banned;
			case "isModerator.php":
				return user != null && user.Password == (form["password"] ?? "") && moderators.Contains(user.Name) ? "true" : "false";
			case "addClan.php":
				if (userx == null) return "Username does not exist";
				userx.Clan = form["clanx"] ?? "";
				return "";
			case "changePassword.php":
				if (userx == null) return "Username does not exist";
				userx.Password = form["passx"] ?? "";
				return "Password Changed";
			case "display.php":
				return string.Join("\n", Top().Select(a => a.Name));
			case "TopdisplayMoney.php":
				return string.Join("\n", Top().Select(a => a.Score.ToString()));
			case "addscore.php":
				int kills;
				if (user == null || !int.TryParse(form["kills"], out kills)) return "";
				user.Score += kills;
				return user.Score.ToString();
			case "OnlinePlayers.php":
				online[form["regionx"] ?? ""] = form["countx"] ?? "0";
				return form["countx"] ?? "0";
			case "displayOnlinePlayersAmerica.php": return Online("America");
			case "displayOnlinePlayersEurope.php": return Online("Europe");
			case "displayOnlinePlayersAsia.php": return Online("Asia");
			case "totalPlayers.php":
				return accounts.Count.ToString();
			case "playerBan.php":
				Account moderator = Find(form["moderatorx"]);
				if (moderator == null || moderator.Password != (form["passx"] ?? "") || !moderators.Contains(moderator.Name)) { refused = true; return "Forbidden"; }
				if (userx == null) return "Username does not exist";
				userx.Banned = form["reasonx"] ?? "";
				return "";
			case "addbanlog.php":
				banLog.Add(form["moderatorx"] + " banned " + form["userx"] + ": " + form["reasonx"]);
				return "";
			case "geo.php":
				return country;
			case "version2.php":
				return version;
		}
		return null;
	}

	IEnumerable<Account> Top() { return accounts.Values.OrderByDescending(a => a.Score).ThenBy(a => a.Name, StringComparer.Ordinal).Take(10); }

	string Online(string region) { string n; return online.TryGetValue(region, out n) ? n : "0"; }
}
