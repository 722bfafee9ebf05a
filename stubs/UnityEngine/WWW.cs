// Stand-in for the Unity 4 engine's WWW and WWWForm: a real HTTP request with HttpClient. The setting
// GAME_WEB_HOST (host:port) sends every game URL, whatever host and scheme it names, to that address over
// plain HTTP with the same path.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task task;
		string err, body;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			string target = Route(url);
			StandIn.Print("[www] " + (form == null ? "GET " : "POST ") + url + (form == null ? "" : " (" + string.Join(", ", form.fields.ConvertAll(f => f.Key)) + ")"));
			task = Send(target, form == null ? null : new FormUrlEncodedContent(form.fields));
		}

		internal static string Route(string url)
		{
			string host = Environment.GetEnvironmentVariable("GAME_WEB_HOST");
			if (string.IsNullOrEmpty(host)) return url;
			Uri u = new Uri(url);
			return "http://" + host + u.PathAndQuery;
		}

		async Task Send(string target, HttpContent content)
		{
			try
			{
				using (HttpResponseMessage r = content == null ? await client.GetAsync(target) : await client.PostAsync(target, content))
				{
					body = await r.Content.ReadAsStringAsync();
					if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				while (e.InnerException != null) e = e.InnerException;
				err = e.Message;
			}
		}

		/// <summary>The bundle is fetched anew each time: the stand-in keeps no cache.</summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public string url { get; private set; }
		public float progress { get { return task.IsCompleted ? 1 : 0; } }
		public AssetBundle assetBundle { get { return error == null ? new AssetBundle(url) : null; } }
		// A request is waited for when the game asks, so that a run goes the same way each time.
		public bool isDone { get { task.Wait(); return true; } }
		public string error { get { task.Wait(); return err; } }
		public string text { get { task.Wait(); return body ?? ""; } }
		public void Dispose() { }
	}
}
