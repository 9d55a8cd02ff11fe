// Stand-in for the game's web hosts: the firmware-update host and the web simulator. One small HTTP
// server on 127.0.0.1 that serves the files of a folder (default: the folder "files" beside this
// file): `.../file.php?name=X` answers the file X (the simulator's users and user data), any other
// path answers the file named by its last segment (the update-info XML, the firmware file).
// Usage: dotnet run --project stubs/WebServices -- [PORT] [FOLDER]
using System;
using System.IO;
using System.Net;

public static class WebServices
{
	public static void Main(string[] pArgs)
	{
		string vPort = pArgs.Length > 0 ? pArgs[0] : "8080";
		string vFolder = Path.GetFullPath(pArgs.Length > 1 ? pArgs[1] : Path.Combine(AppContext.BaseDirectory, "files"));
		HttpListener vListener = new HttpListener();
		vListener.Prefixes.Add("http://127.0.0.1:" + vPort + "/");
		vListener.Start();
		Console.WriteLine("[WebServices] serving " + vFolder + " on http://127.0.0.1:" + vPort + "/");
		while (true)
		{
			HttpListenerContext vContext = vListener.GetContext();
			string vName = vContext.Request.QueryString["name"];
			if (string.IsNullOrEmpty(vName)) vName = Path.GetFileName(vContext.Request.Url.AbsolutePath);
			// Only plain file names of the folder are served.
			string vPath = Path.Combine(vFolder, Path.GetFileName(vName ?? ""));
			bool vFound = vName != "" && File.Exists(vPath);
			Console.WriteLine("[WebServices] GET " + vContext.Request.Url.PathAndQuery + (vFound ? "" : " (404)"));
			byte[] vBody = vFound ? File.ReadAllBytes(vPath) : new byte[0];
			vContext.Response.StatusCode = vFound ? 200 : 404;
			vContext.Response.ContentLength64 = vBody.Length;
			vContext.Response.OutputStream.Write(vBody, 0, vBody.Length);
			vContext.Response.Close();
		}
	}
}
