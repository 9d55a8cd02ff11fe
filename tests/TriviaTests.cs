using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Tool Trivia and Fix It Fast from the start. The test reads each question's tool from the script
/// the game builds for it (its Debug.Log line) and puts that tool in through the workbench stand-in.
/// </summary>
public class TriviaTests
{
	const string _MENU = "wait 8 | click connecttoworkbench_btn | wait 10 | click play_btn | wait 30";
	const string _TRIVIA_TODDLER = _MENU + " | tap 700 270 | wait 10 | tap 700 540 | wait 20";
	// A question's script and a tool it takes.
	static readonly Dictionary<string, string> _TOOLS = new Dictionary<string, string> {
		{ "Drill", "Drill" }, { "DrillOrPhillips", "PhillipsScrewdriver" }, { "MeasuringTape", "TapeMeasurer" },
		{ "Hammer", "Hammer" }, { "HammerOrPliers", "Pliers" }, { "Pliers", "Pliers" }, { "PliersHammer", "Pliers" },
		{ "Level", "Level" }, { "WrenchCrescent", "Wrench" }, { "WrenchCresent", "Wrench" }, { "WrenchEither", "Wrench" },
		{ "WrenchSocket", "SocketWrench" }, { "Wrenches", "SocketWrench" }, { "ScrewdriverPhillips", "PhillipsScrewdriver" },
		{ "ScrewdriverFlat", "StraightScrewdriver" }, { "ScrewdriverEither", "StraightScrewdriver" } };

	/// <summary>The tool the last question built in pOut asks for, or null.</summary>
	static string Asked(string pOut) => Regex.Matches(pOut, @"Building Script: Script(?:Trivia|FixItFast)(\w+)")
		.Select(m => m.Groups[1].Value).Where(_TOOLS.ContainsKey).Select(s => _TOOLS[s]).LastOrDefault();

	/// <summary>Puts pTool in and out, then runs the game until the next question (or the sticker board) is built.</summary>
	static string Put(GamePlay.Session pGame, string pTool)
	{
		string vOut = pGame.Send("tool " + pTool + " on | wait 0.5 | tool " + pTool + " off");
		for (int i = 0; i < 200 && Asked(vOut.Substring(vOut.IndexOf("> tool " + pTool + " off"))) == null && !vOut.Contains("ScriptStickers"); i++)
			vOut += pGame.Send("wait 0.5");
		return vOut;
	}

	static string AnswerRound(GamePlay.Session pGame, string pOut)
	{
		for (int i = 0; i < 10 && !pOut.Contains("Building Script: ScriptStickers"); i++) pOut += Put(pGame, Asked(pOut));
		return pOut + pGame.Send("wait 3 | look");
	}

	/// <summary>Every question answered right, a star each, and the sticker board after.</summary>
	static void AssertAllRight(string pOut, int pQuestions)
	{
		Assert.Equal(pQuestions, Count(pOut, "LogEvent StepCorrect"));
		Assert.Equal(0, Count(pOut, "LogEvent StepFail"));
		Assert.Equal(pQuestions, Count(pOut, "  star ("));
		Assert.Contains("text \"Pick a sticker!\"", pOut);
	}

	static int Count(string pOut, string pText) => Regex.Matches(pOut, Regex.Escape(pText)).Count;

	[Fact]
	public void ToolTriviaToddlerClearsTheTrayThenARoundIsAnsweredWithTheAskedToolsOneStarEach()
	{
		using GamePlay vSave = new GamePlay();
		using GamePlay.Session vGame = vSave.Open();
		// The hammer left in the tray is taken out the moment the "clear the tray" prompt repeats.
		string o = vGame.Send(_MENU + " | tool Hammer on | wait 1 | tap 700 270 | wait 10 | tap 700 540 | wait 20");
		Assert.Contains("ModeEnter {EventType=GameEvent, ModeName=ToolTrivia, Difficulty=LittleBuilder}", o);
		Assert.Contains("[Sound] VO_150", o);
		Assert.DoesNotContain("[Sound] VO_051", o);
		o = vGame.Send("tool Hammer off | wait 12");
		Assert.Contains("[Sound] VO_051", o);
		AssertAllRight(AnswerRound(vGame, o), 3);
	}

	[Fact]
	public void FixItFastPreschoolRoundIsAnsweredWithTheAskedToolsOneStarEach()
	{
		using GamePlay vSave = new GamePlay();
		using GamePlay.Session vGame = vSave.Open();
		string o = vGame.Send(_MENU + " | tap 1220 270 | wait 10 | tap 1220 540 | wait 20");
		Assert.Contains("ModeEnter {EventType=GameEvent, ModeName=FixItFast, Difficulty=BigBuilder}", o);
		AssertAllRight(AnswerRound(vGame, o), 5);
	}

	[Fact]
	public void TriviaCountsEachWrongToolAsAMissAndTheThirdMissRevealsTheAnswerAndMovesOn()
	{
		using GamePlay vSave = new GamePlay();
		using GamePlay.Session vGame = vSave.Open();
		string o = vGame.Send(_TRIVIA_TODDLER);
		string vWrong = Asked(o) == "Drill" ? "Level" : "Drill";
		string vFirst = Put(vGame, vWrong), vSecond = Put(vGame, vWrong), vThird = Put(vGame, vWrong) + vGame.Send("look");
		Assert.Contains("[Sound] VO_042", vFirst);
		Assert.Contains("[Sound] VO_163", vSecond);
		Assert.DoesNotContain("VO_044", vFirst + vSecond);
		Assert.Equal(3, Count(vFirst + vSecond + vThird, "LogEvent StepFail"));
		Assert.Contains("[Sound] VO_044", vThird);
		Assert.Contains("[Sound] VO_047", vThird);
		Assert.Equal(1, Count(vThird, "  star ("));
	}

	[Fact]
	public void FixItFastRoundLeftAloneTimesUpAndReplaysItsFirstProblem()
	{
		using GamePlay g = new GamePlay();
		string o = g.Play(_MENU + " | tap 1220 270 | wait 10 | tap 1220 540 | wait 200");
		Regex vProblem = new Regex(@"Script Queued: (ScriptFixItFast\w+)\s+\[Sound\] (\S+)");
		int vTimeUp = o.IndexOf("Building Script: ScriptFixItFastTimeUp", StringComparison.Ordinal);
		Assert.True(vTimeUp > 0, "no time-up");
		string vAfter = o.Substring(vTimeUp);
		Assert.Matches(@"SFX_APP_25\s+\[Sound\] VO_062\s+\[Sound\] VO_101", vAfter);
		Assert.Equal(vProblem.Match(o).Value, vProblem.Match(vAfter).Value);
	}
}
