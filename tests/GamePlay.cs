using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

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
		ProcessStartInfo vInfo = new ProcessStartInfo("dotnet") {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		vInfo.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		foreach (string vArg in pArgs) vInfo.ArgumentList.Add(vArg);
		vInfo.Environment["UNITY_PERSISTENT_DATA_PATH"] = saveFolder;
		foreach (KeyValuePair<string, string> vSetting in environment) vInfo.Environment[vSetting.Key] = vSetting.Value;
		using Process vProcess = Process.Start(vInfo);
		System.Threading.Tasks.Task<string> vErr = vProcess.StandardError.ReadToEndAsync();
		vProcess.StandardInput.Write(pCommands.Replace(" | ", "\n") + "\nquit\n");
		vProcess.StandardInput.Close();
		string vOut = vProcess.StandardOutput.ReadToEnd();
		vProcess.WaitForExit();
		return vOut + vErr.Result;
	}

	public void Dispose()
	{
		if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
	}
}
