// Stand-in for the Unity engine's WWW and WWWForm: real HTTP requests through HttpClient.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		/// <summary>
		/// The response headers never get a STATUS entry in this stub, unlike Unity's WWW, whose
		/// responseHeaders also hold the status line under that key.
		/// </summary>
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { AutomaticDecompression = System.Net.DecompressionMethods.None });
		readonly Task task;
		byte[] body = new byte[0];

		public string error { get; private set; }
		public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

		public WWW(string url) : this(url, null, null) { }

		/// <summary>A GET, or a form POST when there is post data, with the given headers.</summary>
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			if (headers != null)
				foreach (DictionaryEntry h in headers)
					if (!request.Headers.TryAddWithoutValidation((string)h.Key, (string)h.Value))
						request.Content?.Headers.TryAddWithoutValidation((string)h.Key, (string)h.Value);
			task = Send(request);
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
				{
					var headers = new Dictionary<string, string>();
					foreach (var h in response.Headers) headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					foreach (var h in response.Content.Headers) headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					responseHeaders = headers;
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
				if (string.IsNullOrEmpty(error)) error = "request failed";
			}
		}

		public bool isDone { get { return task.IsCompleted; } }
		public byte[] bytes { get { return isDone ? body : new byte[0]; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(body) : ""; } }

		/// <summary>Nothing is held once the answer has been read.</summary>
		public void Dispose() { }

		public Texture2D texture
		{
			get
			{
				var tex = new Texture2D(2, 2);
				tex.LoadImage(bytes);
				return tex;
			}
		}
	}

	public class WWWForm
	{
		readonly StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0) fields.Append('&');
			fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(fields.ToString()); } }
	}
}
