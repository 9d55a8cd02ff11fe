using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

/// <summary>
/// Runs the web-services stand-in (stubs/WebServices, built once per test run into the temp folder)
/// on a free loopback port, serving its own files or the given folder; hostMap is the game's
/// WWW_HOST_MAP for it.
/// </summary>
public sealed class WebServicesHost : IDisposable
{
	private static readonly Lazy<string> _dll = new Lazy<string>(() => Build());
	private readonly Process _process;
	public readonly string hostMap;

	public WebServicesHost(string pFolder = null)
	{
		// Port 0 asks the system for an unused port, and the listener is stopped so that the child
		// can bind it.
		TcpListener vFree = new TcpListener(IPAddress.Loopback, 0);
		vFree.Start();
		string vPort = ((IPEndPoint)vFree.LocalEndpoint).Port.ToString();
		vFree.Stop();
		ProcessStartInfo vInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
		// A null pFolder is skipped, so the child gets only the dll and the port and serves its
		// own files.
		foreach (string vArg in new[] { _dll.Value, vPort, pFolder }) if (vArg != null) vInfo.ArgumentList.Add(vArg);
		_process = Process.Start(vInfo);
		ManualResetEventSlim vListening = new ManualResetEventSlim();
		_process.OutputDataReceived += (pSender, pLine) => vListening.Set();
		_process.BeginOutputReadLine();
		if (!vListening.Wait(30000)) throw new Exception("the web-services stand-in did not start");
		// For example, port 54321 gives "*=54321".
		hostMap = "*=" + vPort;
	}

	/// <summary>
	/// CallerFilePath fills pThisFile with this source file's path when the call is compiled, so
	/// the project is found relative to the source tree rather than the test output folder.
	/// </summary>
	private static string Build([CallerFilePath] string pThisFile = "")
	{
		string vOut = Path.Combine(Path.GetTempPath(), "workbench-webservices");
		ProcessStartInfo vInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
		foreach (string vArg in new[] { "build", Path.Combine(Path.GetDirectoryName(pThisFile), "..", "stubs", "WebServices", "WebServices.csproj"),
			"--artifacts-path", vOut, "-nologo", "-nodeReuse:false", "-p:UseSharedCompilation=false" }) vInfo.ArgumentList.Add(vArg);
		using Process vBuild = Process.Start(vInfo);
		string vLog = vBuild.StandardOutput.ReadToEnd();
		vBuild.WaitForExit();
		if (vBuild.ExitCode != 0) throw new Exception("building the web-services stand-in failed:\n" + vLog);
		return Path.Combine(vOut, "bin", "WebServices", "debug", "WebServices.dll");
	}

	public void Dispose()
	{
		_process.Kill();
		_process.Dispose();
	}
}
