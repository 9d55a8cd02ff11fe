/*
 * Runs the game through GamePlay command scripts and checks its log for three flows. The first is
 * the grown-ups keypad in front of the learn-more page, with right and wrong codes. The second is
 * the Bluetooth-off tray and its retry. The third is the privacy page whose load fails and whose
 * close leads back to the splash.
 */
using System;
using Xunit;

public class AgeGateTests
{
	// Keypad taps: 8 6 4 2 (the code shown) and 1 1 1 1.
	const string _RIGHT = "tap 960 357 | tap 709 357 | tap 1085 473 | tap 835 473";
	const string _WRONG = "tap 709 473 | tap 709 473 | tap 709 473 | tap 709 473";

	[Fact]
	public void LearnMorePassesWithTheRightDigitsAndFailsWithWrongOnes()
	{
		using var g = new GamePlay();
		string o = g.Play("wait 8 | click learnmore_btn | wait 3 | look | " + _RIGHT + " | wait 3 | look | click learnmore_btn | wait 3 | "
			+ _WRONG + " | wait 3 | look");
		Assert.Contains("text \"Grown-ups only\"", o);
		// The log is split at the second learn-more click, so the right-code attempt and the
		// wrong-code attempt are each checked on their own.
		int vSecond = o.LastIndexOf("> click learnmore_btn", StringComparison.Ordinal);
		string vPass = o.Substring(0, vSecond), vFail = o.Substring(vSecond);
		Assert.Contains("[OpenURL] https://www.toymaker.example/smartworkbench", vPass);
		// Nothing after the last right tap may show the gate text, so the keypad must have closed
		// on that tap.
		Assert.DoesNotContain("Grown-ups only", GamePlay.After(vPass, "> tap 835 473"));
		Assert.DoesNotContain("[OpenURL]", vFail);
		Assert.Contains("[Sound] SFX_APP_25", vFail);
		// The wrong code also closes the gate, right after its sound.
		Assert.DoesNotContain("Grown-ups only", GamePlay.After(vFail, "[Sound] SFX_APP_25"));
	}

	[Fact]
	public void BluetoothOffShowsItsTrayAndRetryWhenReadyCarriesOn()
	{
		using var g = new GamePlay();
		string o = g.Play("ble 4 | wait 6 | look | ble 5 | click connection_tryagain_btn | wait 6 | look");
		Assert.Contains("text \"Bluetooth is off\"", o);
		string vAfter = GamePlay.After(o, "> click connection_tryagain_btn");
		Assert.Contains("FTUE not finished, opening screen", vAfter);
		Assert.DoesNotContain("Bluetooth is off", vAfter);
	}

	[Fact]
	public void PrivacyPolicyReportsTheFailedPageAndClosesToTheSplash()
	{
		using var g = new GamePlay();
		// Only the log after this tap is kept, so the splash before it does not count.
		string o = GamePlay.After(g.Play("wait 8 | click connecttoworkbench_btn | wait 10 | tap 1727 77 | wait 3 | look | click btn_no | wait 2 | look"), "> tap 1727 77");
		Assert.Contains("CallOnError[", o);
		Assert.Contains("btn_no", o);
		string vClosed = GamePlay.After(o, "> click btn_no");
		// Only the listing from the next look on is searched, so btn_no must be gone from the
		// screen itself.
		Assert.DoesNotContain("btn_no", vClosed.Substring(vClosed.IndexOf("> look", StringComparison.Ordinal)));
		Assert.Contains("play_btn", vClosed);
	}
}
