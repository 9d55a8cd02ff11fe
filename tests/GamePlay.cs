using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

/// <summary>
/// Plays the game from its start (the example program) in a process of its own, with a fresh save
/// folder, commands on standard input, and returns what it printed.
/// </summary>
public sealed class GamePlay : IDisposable
{
	public readonly string saveFolder = Path.Combine(Path.GetTempPath(), "workbench-test-" + Guid.NewGuid().ToString("N"));
	/// <summary>More settings for the game, e.g. WWW_HOST_MAP.</summary>
	public readonly Dictionary<string, string> environment = new Dictionary<string, string>();

	public string Play(string pCommands, params string[] pArgs)
	{
		using Process vProcess = Process.Start(_startInfo(pArgs));
		System.Threading.Tasks.Task<string> vErr = vProcess.StandardError.ReadToEndAsync();
		vProcess.StandardInput.Write(pCommands.Replace(" | ", "\n") + "\nquit\n");
		vProcess.StandardInput.Close();
		string vOut = vProcess.StandardOutput.ReadToEnd();
		vProcess.WaitForExit();
		return vOut + vErr.Result;
	}

	/// <summary>The start kept running, fed a few commands at a time so a test can answer what it shows.</summary>
	public Session Open()
	{
		ProcessStartInfo vInfo = _startInfo(new string[0]);
		vInfo.RedirectStandardError = false;
		return new Session(Process.Start(vInfo));
	}

	/// <summary>pOut from the first pMark on.</summary>
	public static string After(string pOut, string pMark)
	{
		return pOut.Substring(pOut.IndexOf(pMark, StringComparison.Ordinal));
	}

	private ProcessStartInfo _startInfo(string[] pArgs)
	{
		ProcessStartInfo vInfo = new ProcessStartInfo("dotnet") {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		vInfo.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		foreach (string vArg in pArgs) vInfo.ArgumentList.Add(vArg);
		vInfo.Environment["UNITY_PERSISTENT_DATA_PATH"] = saveFolder;
		foreach (KeyValuePair<string, string> vSetting in environment) vInfo.Environment[vSetting.Key] = vSetting.Value;
		return vInfo;
	}

	public void Dispose()
	{
		if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
	}

	public sealed class Session : IDisposable
	{
		private readonly Process _process;
		private int _syncs;

		public Session(Process pProcess)
		{
			_process = pProcess;
		}

		/// <summary>Runs the commands (" | " between them); an unknown command after them marks the end of what they printed.</summary>
		public string Send(string pCommands)
		{
			string vMark = "unknown command: sync" + ++_syncs;
			_process.StandardInput.Write(pCommands.Replace(" | ", "\n") + "\nsync" + _syncs + "\n");
			_process.StandardInput.Flush();
			StringBuilder vOut = new StringBuilder();
			for (string vLine; (vLine = _process.StandardOutput.ReadLine()) != null && vLine != vMark;) vOut.AppendLine(vLine);
			return vOut.ToString();
		}

		public void Dispose() { _process.StandardInput.Close(); _process.WaitForExit(); _process.Dispose(); }
	}
}
