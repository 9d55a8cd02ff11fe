/*
 * Plays the game from the start with command strings and asserts on the lines printed by each
 * `look` and on the log. The constants compose a first start, a restart on the same save, Tool
 * Trivia entry, a full round and a sticker placement. Count, After and Looks cut up the output.
 * The trophy fact plays three times on one GamePlay, so each later start finds the save folder
 * left by the play before. The shelf fact uses GameData directly.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The sticker board after Tool Trivia rounds, the trophy it earns, the trophy room and the HUD's
/// buttons, from the start. A round is answered without reading it: the nine tools go in and out in
/// turn, quicker than a question's voice-over, so a guess lands as each question is asked; a wrong
/// one counts as a miss and the third miss moves on, so every round ends.
/// </summary>
public class StickerTests
{
	const string _FIRST_START = "wait 8 | click connecttoworkbench_btn | wait 10 | click play_btn | wait 3 | click ltsb_fastforward | wait 5";
	/// <summary>
	/// Used only for a later Play on the same save, so it does not click connecttoworkbench_btn.
	/// </summary>
	const string _NEXT_START = "wait 18 | click play_btn | wait 3 | click ltsb_fastforward | wait 5";
	const string _TRIVIA = " | tap 700 270 | wait 8 | tap 700 540 | wait 15";
	const string _PLACE = " | drag 459 680 960 434 | wait 3 | click continue_btn";
	/// <summary>
	/// Twenty passes over the nine tools, each in for 0.3 s and out for 0.3 s: 9 × 0.6 = 5.4 s per
	/// pass, 108 s per round, then 2 s more.
	/// </summary>
	static readonly string _ROUND = string.Concat(Enumerable.Repeat(string.Concat(new[] { "Drill", "Hammer", "Level", "Pliers", "Wrench",
		"SocketWrench", "TapeMeasurer", "PhillipsScrewdriver", "StraightScrewdriver" }.Select(t => " | tool " + t + " on | wait 0.3 | tool " + t + " off | wait 0.3")), 20)) + " | wait 2";

	static int Count(string pOut, string pPattern) => Regex.Matches(pOut, pPattern).Count;

	/// <summary>
	/// Cuts at the last echo of pCommand, so a repeated command is matched at its final use; if the
	/// command is absent, LastIndexOf gives -1 and Substring throws.
	/// </summary>
	static string After(string pOut, string pCommand) => pOut.Substring(pOut.LastIndexOf("> " + pCommand));

	/// <summary>What each `look` listed, in order.</summary>
	static string[] Looks(string pOut) => Regex.Matches(pOut, @"^> look\n((?:  .*\n)*)", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

	[Fact]
	public void AStickerDroppedOffTheBoardGoesBackAndOneDroppedOnItIsPlaced()
	{
		using GamePlay g = new GamePlay();
		// Three looks: the board after a round, after dropping a sticker far off the board at
		// (1850,1000), and after dropping one on the board.
		string[] vLooks = Looks(g.Play(_FIRST_START + _TRIVIA + _ROUND + " | look | drag 459 680 1850 1000 | wait 2 | look | drag 459 680 960 434 | wait 3 | look"));
		Assert.Contains("text \"Pick a sticker!\"", vLooks[0]);
		Assert.Equal(4, Count(vLooks[0], @"Sticker\(Clone\) \(459,\d+\) spine docked"));
		Assert.Equal(4, Count(vLooks[1], @"Sticker\(Clone\) \(459,\d+\) spine docked"));
		// The sticker dropped off the board is back where it was docked.
		Assert.Equal(Regex.Matches(vLooks[0], @"Sticker\(Clone\).*").Select(m => m.Value), Regex.Matches(vLooks[1], @"Sticker\(Clone\).*").Select(m => m.Value));
		Assert.DoesNotContain("continue_btn (1490,116) sprite [tap]", vLooks[1]);
		Assert.Contains("Sticker(Clone) (960,347) spine placed", vLooks[2]);
		Assert.Equal(3, Count(vLooks[2], "spine docked"));
		Assert.Contains("continue_btn (1490,116) sprite [tap]", vLooks[2]);
	}

	[Fact]
	public void TheFifthStickerEarnsATrophyThatTheTrophyRoomShowsAfterARestart()
	{
		using GamePlay g = new GamePlay();
		// Four rounds each place a sticker; the fifth sticker is placed in the next Play.
		string o = g.Play(_FIRST_START + _TRIVIA + _ROUND + _PLACE + _ROUND + _PLACE + _ROUND + _PLACE + " | wait 15 | click btn_yes | wait 5" + _ROUND + _PLACE + " | wait 2");
		Assert.Equal(4, Count(o, "Building Script: ScriptStickers"));

		o = g.Play(_NEXT_START + _TRIVIA + _ROUND + " | look | drag 459 680 960 434 | wait 6 | look | click continue_btn | wait 3 | click trophy_btn | wait 4 | look | wait 4 | look");
		string[] vLooks = Looks(o);
		// The four stickers from the first play are expected on the board, idle, beside the fifth.
		Assert.Equal(4, Count(vLooks[0], @"Sticker\(Clone\) \(960,306\) spine idle_"));
		Assert.Contains("[Sound] VO_153", After(o, "drag 459 680 960 434"));
		Assert.Matches(@"base_\d+ \(1008,\d+\) sprite", vLooks[1]);
		Assert.Contains("SparkleParticleSystem(Clone) (960,540) particles", vLooks[1]);
		Assert.Contains("continue_btn (1490,116) sprite [tap]", vLooks[1]);
		Assert.Contains("[ScreenGameHud] Current Location: trophies", After(o, "click trophy_btn"));
		Assert.Contains("TrophyBG(Clone) (952,135) spine intro", vLooks[2]);
		Assert.DoesNotContain("base_", vLooks[2]);
		Assert.Contains("garage_light (960,878) sprite", vLooks[3]);
		// The (?!btn) lookahead stops trophy_btn from matching, so only a trophy part counts.
		Assert.Matches(@"trophy_(?!btn)\w+ \(960,\d+\) sprite", vLooks[3]);

		// A third start on the same save, so the trophy seen here must come from what the save
		// folder kept.
		o = g.Play(_NEXT_START + " | click trophy_btn | wait 8 | look");
		Assert.Matches(@"trophy_(?!btn)\w+ \(960,\d+\) sprite", Looks(o)[0]);
	}

	[Fact]
	public void TheMuteButtonsShowTheMusicStateAndTheHudOpensTheTrophyRoomGoesHomeAndSkipsTheBlueprintIntro()
	{
		using GamePlay g = new GamePlay();
		// The Replace adds a look before play_btn only, which captures the start screen's mute
		// button.
		string o = g.Play(_FIRST_START.Replace("click play_btn", "look | click play_btn") + " | tap 1595 945 | wait 1 | look | tap 1595 945 | wait 1 | look | click trophy_btn | wait 8 | look | click home_btn | wait 6 | look"
			+ " | tap 700 704 | wait 8 | tap 700 675 | wait 6 | click ltsb_fastforward | wait 3 | look | click home_btn | wait 6 | look");
		string[] vLooks = Looks(o);
		Assert.Contains("mute_off_btn (1728,974) sprite", vLooks[0]);
		Assert.DoesNotContain("mute_on_btn", vLooks[0]);
		Assert.Contains("mute_on_btn (1595,945) sprite", vLooks[1]);
		Assert.DoesNotContain("mute_off_btn", vLooks[1]);
		Assert.Contains("mute_off_btn (1595,945) sprite", vLooks[2]);
		Assert.Contains("garage_bg (960,540) sprite", vLooks[3]);
		Assert.Equal(4, Count(vLooks[4], @"MenuButton\(Clone\) .* \[tap\]"));
		string vSkip = After(o, "click ltsb_fastforward");
		// The skip is expected to play its sound straight after the click, before anything else is
		// printed.
		Assert.StartsWith("> click ltsb_fastforward\n[Sound] SFX_APP_01\n", vSkip);
		Assert.Contains("Building Script: ScriptBlueprintsRaceCar", vSkip);
		Assert.DoesNotContain("_handleAnimationComplete) VO_106", vSkip);
		Assert.DoesNotContain("ltsb_fastforward", vLooks[5]);
		Assert.Equal(4, Count(vLooks[6], @"MenuButton\(Clone\) .* \[tap\]"));
	}

	[Fact]
	public void TheShelfKeepsTheTenNewestTrophies()
	{
		GameData vGame = new GameData();
		// Eleven trophies. The second argument runs BASE_1 + i % 10, so the oldest (i = 0, BASE_1)
		// should be dropped; index 0 is then i = 1 (BASE_2), and index 9 is i = 10 (BASE_1 again).
		for (int i = 0; i < 11; i++) vGame.addTrophy(TrophyTop.CUP + i % 9, TrophyBase.BASE_1 + i % 10, TrophyBase.BASE_2, TrophyColor.RED);
		Assert.Equal(10, vGame.trophyData.Count);
		Assert.Equal(TrophyBase.BASE_2, vGame.trophyData[0].mid);
		Assert.Equal(TrophyBase.BASE_1, vGame.trophyData[9].mid);
	}
}
