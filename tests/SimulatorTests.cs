using System.IO;
using Xunit;

public class SimulatorTests
{
	[Fact]
	public void HeartbeatPutsTheChosenUsersToolsInTheTray()
	{
		using GamePlay g = new GamePlay();
		string vFolder = Directory.CreateDirectory(Path.Combine(g.saveFolder, "simulator")).FullName;
		File.WriteAllText(Path.Combine(vFolder, "users.json"), "{ \"users\": [ { \"id\": 1, \"name\": \"Tester\" } ] }");
		File.WriteAllText(Path.Combine(vFolder, "user1.json"), "{ \"timestamp\": 1, \"components\": { \"rfid_reader_1\": { \"tags\": "
			+ "{ \"tag_3\": { \"connected\": true, \"timestamp\": 1 } } }, \"vehicle_port_1\": { \"connected_vehicle\": null } } }");
		using WebServicesHost vServer = new WebServicesHost(vFolder);
		// Must be set before Play, because the environment is copied when the game process starts.
		g.environment["WWW_HOST_MAP"] = vServer.hostMap;
		// F1 opens the simulator's users; the tester's hammer is in the tray when Tool Trivia asks to clear it.
		string o = g.Play("wait 8 | click connecttoworkbench_btn | wait 10 | key F1 | wait 1 | look | tap 605 453 | click play_btn | wait 12 "
			+ "| tap 700 270 | wait 8 | tap 700 540 | wait 10");
		Assert.Contains("text \"Tester\"", o);
		Assert.Contains("[SimulatorController](setUser) 1", o);
		Assert.Contains("[ToyManager](hasAnyToolState) Hammer is connected.", o);
	}
}
