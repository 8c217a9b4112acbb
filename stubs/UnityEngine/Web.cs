// Stand-in for the Unity engine (UnityEngine): coroutine yields and WWW, a real HTTP request through
// HttpClient (which honours the machine's http_proxy setting), made at once, so a coroutine that yields it
// goes on in the next frame and runs are repeatable;
// it fails while the device is offline.
using System;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class Coroutine { }

	public class WaitForEndOfFrame { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WWW
	{
		static HttpClient http;
		readonly string url;
		public readonly string error;
		public readonly string text = "";
		public readonly byte[] bytes = new byte[0];

		public WWW(string url) : this(url, null) { }

		public WWW(string url, byte[] postData)
		{
			this.url = url;
			http ??= new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
			try
			{
				if (Application.internetReachability == NetworkReachability.NotReachable) throw new HttpRequestException("no internet connection");
				var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null) request.Content = new ByteArrayContent(postData);
				using HttpResponseMessage response = http.Send(request);
				bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				text = Encoding.UTF8.GetString(bytes);
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is InvalidOperationException || e is UriFormatException)
			{
				error = e.Message;
			}
		}

		public Texture2D texture => Texture2D.FromImage(bytes, System.IO.Path.GetFileName(url));
	}
}
