// Stand-in for the intro screen's web service (a game's server): a small HTTP server on loopback that answers
// the app list from data/items.json, serves the icon files named in it and takes click reports (a=cph).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Stubs
{
	public class IntroService
	{
		static readonly string data = Path.Combine(AppContext.BaseDirectory, "IntroService", "data");
		readonly HttpListener listener = new HttpListener();

		/// <summary>The form fields of every POST received, in order.</summary>
		public readonly ConcurrentQueue<Dictionary<string, string>> requests = new ConcurrentQueue<Dictionary<string, string>>();
		public string baseUrl { get; private set; }
		public string apiUrl { get { return baseUrl + "api"; } }

		/// <summary>Starts the server on a free loopback port.</summary>
		public static IntroService Start()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			var service = new IntroService { baseUrl = "http://127.0.0.1:" + port + "/" };
			service.listener.Prefixes.Add(service.baseUrl);
			service.listener.Start();
			service.Serve();
			return service;
		}

		public void Stop() { listener.Close(); }

		async void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Answer(context));
			}
		}

		/// <summary>A POST gets the list, or OK for a click report (gzipped if asked); a GET gets an icon file.</summary>
		void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			byte[] body;
			if (request.HttpMethod == "POST")
			{
				string form = new StreamReader(request.InputStream).ReadToEnd();
				Dictionary<string, string> fields = form.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(f => f.Split('=', 2))
					.ToDictionary(f => Unescape(f[0]), f => f.Length > 1 ? Unescape(f[1]) : "");
				requests.Enqueue(fields);
				body = Encoding.UTF8.GetBytes(fields.TryGetValue("a", out string a) && a == "cph" ? "OK" : List());
				if ((request.Headers["Accept-Encoding"] ?? "").Contains("gzip"))
				{
					var zipped = new MemoryStream();
					using (var gzip = new GZipStream(zipped, CompressionMode.Compress)) gzip.Write(body, 0, body.Length);
					body = zipped.ToArray();
					context.Response.AddHeader("Content-Encoding", "gzip");
				}
			}
			else
			{
				string file = Path.Combine(data, Path.GetFileName(request.Url.AbsolutePath));
				body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
				if (body.Length == 0) context.Response.StatusCode = 404;
			}
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		/// <summary>{"OK":"1","items":[...]} with each icon name made an address on this server.</summary>
		string List()
		{
			JsonArray items = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "items.json"))).AsArray();
			foreach (JsonNode item in items) item["iconurl"] = baseUrl + (string)item["iconurl"];
			return new JsonObject { ["OK"] = "1", ["items"] = items }.ToJsonString();
		}

		static string Unescape(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
	}
}
