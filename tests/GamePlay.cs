using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Plays the game from its start (the example program) in a process of its own, with a fresh save
/// folder, commands on standard input, and returns what it printed.
/// </summary>
public sealed class GamePlay : IDisposable
{
	public readonly string saveFolder = Path.Combine(Path.GetTempPath(), "workbench-test-" + Guid.NewGuid().ToString("N"));

	public string Play(string pCommands, params string[] pArgs)
	{
		ProcessStartInfo vInfo = new ProcessStartInfo("dotnet") {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		vInfo.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		foreach (string vArg in pArgs) vInfo.ArgumentList.Add(vArg);
		vInfo.Environment["UNITY_PERSISTENT_DATA_PATH"] = saveFolder;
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
