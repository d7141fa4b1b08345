// Stand-in for UnityEngine.WWW: a real HTTP GET in the background; UNITY_HOST_MAP ("host=127.0.0.1:port;...") points named hosts at this machine.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		readonly Task task;
		byte[] data = new byte[0];
		string failure;

		public WWW(string url)
		{
			task = Task.Run(() => Fetch(url));
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(data) : ""; } }
		public override bool keepWaiting { get { return !isDone; } }

		public void Dispose() { cancel.Cancel(); }

		async Task Fetch(string url)
		{
			try
			{
				// Fetches the address MapHost gives, where Unity's WWW fetches the URL as written;
				// a malformed map entry throws inside this try and ends up in error.
				using (HttpResponseMessage response = await client.GetAsync(MapHost(url), cancel.Token))
				{
					data = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}

		// Replaces the host (and the port, when the mapping names one) by its entry in UNITY_HOST_MAP.
		static Uri MapHost(string url)
		{
			var uri = new UriBuilder(url);
			string map = Environment.GetEnvironmentVariable("UNITY_HOST_MAP") ?? "";
			foreach (string entry in map.Split(';'))
			{
				string[] pair = entry.Split('=');
				if (pair.Length != 2 || !string.Equals(pair[0].Trim(), uri.Host, StringComparison.OrdinalIgnoreCase))
					continue;
				string[] address = pair[1].Trim().Split(':');
				uri.Host = address[0];
				if (address.Length > 1)
					uri.Port = int.Parse(address[1]);
				break;
			}
			return uri.Uri;
		}
	}
}
