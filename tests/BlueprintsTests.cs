using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Blueprints from the start: the main menu's Blueprints, the race car, and the parts given through
/// the workbench stand-in, with a tap after each bolted part.
/// </summary>
public class BlueprintsTests
{
	// First run, connect, the app intro skipped, Blueprints, the race car; its intro runs to the chassis step.
	private const string _RACE_CAR = "wait 8 | click connecttoworkbench_btn | wait 10 | click play_btn | wait 6 | click ltsb_fastforward"
		+ " | wait 4 | tap 700 704 | wait 10 | tap 700 675 | wait 20 | chassis on | wait 6 | part CarShell on | wait 6 | ";

	[Fact]
	public void TheRaceCarIsBuiltPartByPartToItsReward()
	{
		using GamePlay g = new GamePlay();
		string o = g.Play(_RACE_CAR + "part CarTopFront on | wait 8 | look | tap 960 540 | wait 3"
			+ " | part CarRear on | wait 8 | tap 960 540 | wait 3 | part CarFront on | wait 8 | tap 960 540 | wait 3"
			+ " | part CarTopRear on | wait 8 | tap 960 540 | wait 3 | part CarWheelLeftFront on | wait 8 | tap 960 540 | wait 3"
			+ " | part CarWheelLeftRear on | wait 8 | tap 960 540 | wait 3 | part CarWheelRightFront on | wait 8 | tap 960 540 | wait 3"
			+ " | part CarWheelRightRear on | wait 8 | tap 960 540 | wait 12 | look");
		Assert.Contains("Building Script: ScriptBlueprintsRaceCar", o);
		Assert.Equal(10, Regex.Matches(o, "LogEvent StepCorrect .*Racecar").Count);
		// A bolted part waits for the tap: the screwdriver and the touch prompt show, the next step starts on the tap.
		string vBolt = GamePlay.After(o, "> part CarTopFront on");
		string vBeforeTap = vBolt.Substring(0, vBolt.IndexOf("> tap"));
		Assert.Contains("ToolExample(Clone)", vBeforeTap);
		Assert.Contains("TouchScreenPrompt(Clone) (478,656) spine ", vBeforeTap);
		Assert.DoesNotContain("TO CURRENT STEP", vBeforeTap);
		Assert.StartsWith("> tap 960 540\nSET SCRIPT STATE TO CURRENT STEP", GamePlay.After(vBolt, "> tap"));
		string vReward = GamePlay.After(o, "SET SCRIPT STATE TO COMPLETE");
		Assert.Matches("RaceCarEndReward[123]\\(Clone\\) \\(960,540\\) spine (crowd|bg_animation)", vReward);
		Assert.Matches("\\[Sound\\] VO_1(29|30|31)", vReward);
		Assert.Contains("LogEvent ModeFinish {EventType=GameEvent, ModeName=Blueprints, BlueprintType=Racecar}", vReward);
		Assert.Contains("Building Script: ScriptStickers", vReward);
		Assert.DoesNotContain("[Exception]", o);
	}

	[Fact]
	public void AWrongPartIsRejectedUntilRemovedAndTheRightOneIsThenTaken()
	{
		using GamePlay g = new GamePlay();
		string o = g.Play(_RACE_CAR + "part BulldozerTopFront on | wait 4 | part CarTopFront on | wait 4"
			+ " | part BulldozerTopFront off | wait 4 | part CarTopFront off | wait 1 | part CarTopFront on | wait 8");
		string vWrong = GamePlay.After(o, "> part BulldozerTopFront on");
		Assert.Contains("SET SCRIPT STATE TO WRONG STEP", vWrong);
		Assert.Contains("[Sound] VO_158", vWrong);
		// While the wrong part is on, the right one does nothing.
		string vWhileWrong = GamePlay.After(vWrong, "> part CarTopFront on");
		Assert.DoesNotContain("STATE", vWhileWrong.Substring(0, vWhileWrong.IndexOf("> part BulldozerTopFront off")));
		string vRemoved = GamePlay.After(o, "> part BulldozerTopFront off");
		Assert.Contains("SET SCRIPT STATE TO CURRENT STEP", vRemoved);
		string vRight = GamePlay.After(vRemoved, "> part CarTopFront on");
		Assert.Contains("SET SCRIPT STATE TO FINISH CURRENT STEP", vRight);
		Assert.Contains("(_playFinishAnimation)PORT_7", vRight);
		Assert.DoesNotContain("[Exception]", o);
	}

	[Fact]
	public void NoInputPlaysTheHintsInTurnAndAtLastReturnsToTheMenu()
	{
		using GamePlay g = new GamePlay();
		string o = g.Play(_RACE_CAR + "wait 8 | look | wait 90");
		// The first hint comes 12 s after the step's voice-over, not before.
		string vIdle = GamePlay.After(o, "> part CarShell on");
		Assert.DoesNotContain("VO_139_b", vIdle.Substring(0, vIdle.IndexOf("> look")));
		Assert.Matches("VO_139_b[^>]*VO_114[^>]*VO_156[^>]*VO_169[^>]*VO_157[^>]*Current Location: main_menu", GamePlay.After(o, "> wait 90"));
		Assert.DoesNotContain("[Exception]", o);
	}
}
