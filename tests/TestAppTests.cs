using System.Text.RegularExpressions;
using Xunit;

public class TestAppTests
{
	[Fact]
	public void InitThenSearchFindsTheWorkbenchAndConnectingShowsControlsWithItsData()
	{
		using var g = new GamePlay();
		// --testapp starts the test app. The hammer goes in before connecting, so its status must
		// be in the data shown.
		string o = g.Play("look | wait 0.5 | click Refresh | wait 2 | tool Hammer on | click MGA_Workbench | wait 1 | look", "--testapp");

		Assert.Contains("text \"Initializing the BLE framework.\"", o);
		Assert.Contains("Device 0: MGA_Workbench", o);
		Assert.Contains("HandleBleDevicesListButtonConnectEvent: Call is success", o);
		// Controls: its buttons, the last status received (hammer in byte 8) and the tool tray view.
		string vControls = o.Substring(o.LastIndexOf("> look"));
		Assert.Contains("text \"Get version\"", vControls);
		Assert.Contains("text \"00 00 00 00 00 00 00 00 01 00 00 00 00 00 00\"", vControls);
		Assert.Matches(new Regex(@"Hammer \(.*\) toggle on"), vControls);
		// The device list is gone once connected.
		Assert.DoesNotContain("text \"Refresh\"", vControls);
	}
}
