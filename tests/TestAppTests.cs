using System.Text.RegularExpressions;
using Xunit;

public class TestAppTests
{
	[Fact]
	public void InitThenSearchFindsTheWorkbenchAndConnectingShowsControlsWithItsData()
	{
		using var g = new GamePlay();
		string o = g.Play("look | wait 0.5 | click Refresh | wait 2 | tool Hammer on | click MGA_Workbench | wait 1 | look", "--testapp");

		Assert.Contains("text \"Initializing the BLE framework.\"", o);
		Assert.Contains("Device 0: MGA_Workbench", o);
		Assert.Contains("HandleBleDevicesListButtonConnectEvent: Call is success", o);
		// Controls: its buttons, the last status received (hammer in byte 8) and the tool tray view.
		string vControls = o.Substring(o.LastIndexOf("> look"));
		Assert.Contains("text \"Get version\"", vControls);
		Assert.Contains("text \"00 00 00 00 00 00 00 00 01 00 00 00 00 00 00\"", vControls);
		Assert.Matches(new Regex(@"Hammer \(.*\) toggle on"), vControls);
		Assert.DoesNotContain("text \"Refresh\"", vControls);
	}

	[Fact]
	public void AToolPutInBetweenSlowStatusRequestsShowsSoonAfterTheNextOne()
	{
		using var g = new GamePlay();
		// Statuses come once a second; the tool's 0.1 s debounce runs on frames, not on statuses.
		string o = g.Play("wait 0.5 | click Refresh | wait 2 | click MGA_Workbench | wait 1 | type Interval 1000 | click SetInterval | wait 2.5 | tool Pliers on | wait 1.5 | look", "--testapp");

		Assert.Contains("text \"1000 ms\"", o);
		Assert.Matches(new Regex(@"Pliers \(.*\) toggle on"), o);
	}
}
