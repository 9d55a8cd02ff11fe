/*
 * Checks four things: the first run from the splash through connecting to the main menu, a second
 * start that skips the first-run screen, a workbench switched off at the menu that locks the menu
 * buttons behind a Connecting notice, and the screen manager's open and close cycle. The first two
 * tests drive GamePlay command scripts and search its log. The last uses WMScreenManager directly
 * with a Panel screen that records every build in a static list.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FirstRunTests
{
	[Fact]
	public void FirstRunConnectsThroughTheSplashToTheMainMenuAndASecondStartSkipsTheFirstRunScreen()
	{
		using var g = new GamePlay();
		string o = g.Play("wait 8 | look | click connecttoworkbench_btn | wait 6 | look | click play_btn | wait 16 | look");
		Assert.Contains("FTUE not finished, opening screen", o);
		Assert.Contains("  connecttoworkbench_btn", o);
		Assert.Contains("[WorkbenchApiInterface](OnBleDidConnect) Connection Success!", o);
		Assert.Contains("[Flurry] LogEvent ConnectionSuccess", o);
		Assert.Contains("[Sound] A_connection", o);
		Assert.Matches(@"  play_btn \(\d+,\d+\) sprite \[tap\]", o);
		Assert.Contains("[Sound] VO_001", o);
		Assert.Contains("[ScreenGameHud] Current Location: main_menu", o);
		foreach (string vVo in new[] { "VO_002", "VO_003", "VO_004", "VO_005", "VO_006" }) Assert.Contains("[Sound] " + vVo, o);
		// Only the last look, the main menu, is counted: it must list four tappable menu buttons.
		string vMenu = o.Substring(o.LastIndexOf("> look"));
		Assert.Equal(4, Regex.Matches(vMenu, @"MenuButton\(Clone\) .*\[tap\]").Count);
		Assert.Contains("  trophy_btn", vMenu);

		// The same GamePlay is played again, and this start is expected to keep the first run's
		// finished state.
		string o2 = g.Play("wait 6 | look");
		Assert.Contains("FTUE finished, going straight to splash", o2);
		Assert.DoesNotContain("connecttoworkbench_btn", o2);
		Assert.Contains("  play_btn", o2);
	}

	[Fact]
	public void AWorkbenchSwitchedOffAtTheMenuShowsConnectingOverItsLockedButtonsUntilItIsBack()
	{
		using var g = new GamePlay();
		string o = g.Play("wait 8 | click connecttoworkbench_btn | wait 6 | click play_btn | wait 16 | device off | wait 3 | look | device on | wait 6 | look");
		// The log between the two device commands is cut out, so only the switched-off state is
		// checked here.
		string vOff = o.Substring(o.IndexOf("> device off"), o.IndexOf("> device on") - o.IndexOf("> device off"));
		Assert.Contains("text \"Connecting...\"", vOff);
		Assert.Contains("MenuButton(Clone)", vOff);
		// The buttons stay listed, but none may be marked tappable.
		Assert.DoesNotMatch(@"MenuButton\(Clone\) .*\[tap\]", vOff);
		string vOn = o.Substring(o.LastIndexOf("> look"));
		Assert.Equal(4, Regex.Matches(vOn, @"MenuButton\(Clone\) .*\[tap\]").Count);
		Assert.DoesNotContain("Connecting...", vOn);
	}

	/// <summary>A screen whose outro ends at its next update.</summary>
	private class Panel : ScreenBase
	{
		/// <summary>
		/// The list is static and never cleared, so the counts below hold only while no other test
		/// builds a Panel.
		/// </summary>
		public static readonly List<Panel> built = new List<Panel>();
		public Panel(SCREEN pId, Transform pParent, Camera pCamera) : base(pId, pParent, pCamera) { }
		protected override void _buildScreen() { built.Add(this); }
		protected override void _closeScreen() { }
		/// <summary>
		/// Ending the close on the next update stands in for an outro; after it the test expects
		/// the state NONE.
		/// </summary>
		public override void update(float dt) { base.update(dt); if (_state == SCREEN_STATE.CLOSE) _onCloseComplete(); }
	}

	[Fact]
	public void ScreenManagerBuildsAScreenOnceLetsItCloseItselfAndBuildsItAnewAfterwards()
	{
		WMScreenManager vUi = new WMScreenManager();
		vUi.addScreen(SCREEN.CONNECT, typeof(Panel));
		vUi.openScreen(SCREEN.CONNECT, true);
		// Opening a screen that is already open must not build it a second time.
		vUi.openScreen(SCREEN.CONNECT, true);
		Panel vFirst = Assert.Single(Panel.built);
		Assert.Equal(SCREEN_STATE.OPEN, vFirst.state);
		Assert.True(vFirst.isOnTop);

		vUi.closeScreen(SCREEN.CONNECT, true);
		// Opening while the screen is still closing does not rebuild it either; it stays in CLOSE
		// until an update lets it finish.
		vUi.openScreen(SCREEN.CONNECT, true);
		Assert.Single(Panel.built);
		Assert.Equal(SCREEN_STATE.CLOSE, vFirst.state);
		vUi.update(0.1f);
		Assert.Equal(SCREEN_STATE.NONE, vFirst.state);

		// Once it is fully closed, opening builds a new Panel.
		vUi.openScreen(SCREEN.CONNECT, true);
		Assert.Equal(2, Panel.built.Count);
		Assert.Equal(SCREEN_STATE.OPEN, Panel.built[1].state);
	}
}
