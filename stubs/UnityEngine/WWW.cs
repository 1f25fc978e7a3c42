// Stand-in for Unity's engine: WWW. Reads its URL at construction: file:// from disk, http(s):// with HttpClient.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

		public string url { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			bytes = new byte[0];
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = new Uri(url).LocalPath;
					if (File.Exists(path))
						bytes = File.ReadAllBytes(path);
					else
						error = "Couldn't open file " + path;
				}
				else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					if (Application.internetReachability == NetworkReachability.NotReachable)
					{
						error = "Cannot resolve destination host";
						return;
					}
					using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
					{
						if (response.IsSuccessStatusCode)
							bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
						else
							error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				else
				{
					error = "<url> malformed";
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		/// <summary>
		/// This is always true here because the constructor already waited for the whole download,
		/// whereas Unity's WWW downloads in the background and isDone starts false.
		/// </summary>
		public bool isDone { get { return true; } }

		// Lets go of the downloaded bytes.
		public void Dispose()
		{
			bytes = new byte[0];
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public string data { get { return text; } }

		// A new texture each time, sized from the downloaded PNG.
		public Texture2D texture
		{
			get
			{
				Texture2D tex = new Texture2D(8, 8);
				tex.LoadImage(bytes);
				return tex;
			}
		}
	}
}
