using System.Text.RegularExpressions;
using Xunit;

public class FirmwareTests
{
	[Fact]
	public void OlderWorkbenchIsOfferedTheUpdateAndInstallsIt()
	{
		using WebServicesHost vServer = new WebServicesHost();
		using GamePlay g = new GamePlay();
		g.environment["WWW_HOST_MAP"] = vServer.hostMap;
		string o = g.Play("firmware 1.0 | wait 8 | click connecttoworkbench_btn | wait 10 | look | click update_nbt | wait 5.5 | look | wait 3 | look");
		Assert.Contains("text \"Version 1.1\"", o);
		Assert.Contains("notnow_btn", o);
		Assert.Contains("text \"Update complete\"", o);
		// After the reconnect the check runs again and the workbench, now on 1.1, is offered nothing.
		Assert.Equal(2, Regex.Matches(o, @"StartDownload\) \S+_update_info\.xml").Count);
		// The firmware binary itself is fetched exactly once.
		Assert.Single(Regex.Matches(o, @"StartDownload\) \S+workbench_2017\.bin"));
		Assert.Matches(@"play_btn \(\d+,\d+\) sprite \[tap\]", o);
	}
}
