// Stand-in for the Unity engine (UnityEngine): WWW, an HTTP GET through System.Net.Http (hosts mapped by WWW_HOST_MAP) or file://.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient _http = new HttpClient();
		readonly Task<byte[]> _task;

		public WWW(string pUrl)
		{
			_task = Fetch(pUrl);
		}

		// Game time, not wall time: a request is done at the first poll, which waits for the answer
		// (at most 10 s; the hosts are on this machine).
		public bool isDone => ((IAsyncResult)_task).AsyncWaitHandle.WaitOne(10000);
		public byte[] bytes => _task.IsCompletedSuccessfully ? _task.Result : Array.Empty<byte>();
		public string text => System.Text.Encoding.UTF8.GetString(bytes);
		public string error => !_task.IsCompleted || _task.IsCompletedSuccessfully ? null : (_task.Exception.InnerException ?? _task.Exception).Message;

		static async Task<byte[]> Fetch(string pUrl)
		{
			Uri u = new Uri(pUrl);
			if (u.IsFile) return await File.ReadAllBytesAsync(u.LocalPath);
			string port = null;
			foreach (string pair in (Environment.GetEnvironmentVariable("WWW_HOST_MAP") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = pair.Split('=');
				if (kv.Length == 2 && (kv[0].Trim() == u.Host || kv[0].Trim() == "*")) { port = kv[1].Trim(); break; }
			}
			if (port == null) throw new Exception("Cannot resolve destination host");
			using HttpResponseMessage r = await _http.GetAsync("http://127.0.0.1:" + port + u.PathAndQuery);
			if (!r.IsSuccessStatusCode) throw new Exception((int)r.StatusCode + " " + r.ReasonPhrase);
			return await r.Content.ReadAsByteArrayAsync();
		}
	}
}
