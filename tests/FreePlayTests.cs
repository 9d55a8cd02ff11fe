/*
 * Drives Free Play through GamePlay command scripts after the first-run intro and checks the log.
 * A tool scene plays and then hands back to the tool tray. A complete car taken off the chassis
 * gives the race reward. Parts added after the shell still count as car parts. A chassis put on
 * during a tool scene is taken up once the tool is removed. Three of the tests also fail if any
 * exception is logged.
 */
using System.Linq;
using Xunit;

public class FreePlayTests
{
	// First run, connect, the app intro, then the main menu's Free Play button and its intro.
	private const string _TO_FREE_PLAY = "wait 8 | click connecttoworkbench_btn | wait 10 | click play_btn | wait 30 | tap 1220 704 | wait 15 | ";
	/// <summary>
	/// Puts the chassis on, then all nine car parts at once with only the closing wait, so the
	/// whole car is on before the next command.
	/// </summary>
	private const string _CAR = "chassis on | wait 2 | part CarWheelRightFront on | part CarWheelLeftFront on | part CarWheelRightRear on | part CarWheelLeftRear on"
		+ " | part CarFront on | part CarRear on | part CarTopFront on | part CarTopRear on | part CarShell on | wait 8 | ";

	[Fact]
	public void AToolPutInPlaysItsSceneAndGoesBackToTheTrayAndLeavesItWhenTakenOut()
	{
		using GamePlay g = new GamePlay();
		// The scene is looked at after half a second, after about 4.5 s and after it has had time
		// to end; only then is the hammer removed.
		string o = g.Play(_TO_FREE_PLAY + "tool Hammer on | wait 0.5 | look | wait 4 | look | wait 10 | look | tool Hammer off | wait 0.5 | look");
		Assert.Contains("Building Script: ScriptFreePlayIntro", o);
		Assert.Contains("[Sound] VO_007", o);
		string vScene = GamePlay.After(o, "> tool Hammer on");
		Assert.Contains("Building Script: ScriptFreePlayHammer", vScene);
		Assert.Contains("Tools(Clone) (960,540) spine hammer_pop_in", vScene);
		Assert.Contains("Objects(Clone) (960,540) spine birdhouse_hammer", vScene);
		string vBack = GamePlay.After(vScene, "Building Script: ScriptFreePlayUpdateTooltray");
		Assert.Contains("Building Script: ScriptFreePlayBranchingStart", vBack);
		// Between the return to the tray and the hammer's removal, no tool animation may show.
		Assert.DoesNotContain("Tools(Clone)", vBack.Substring(0, vBack.IndexOf("> tool Hammer off")));
		Assert.Contains("Tools(Clone) (960,540) spine hammer_pop_out", GamePlay.After(vBack, "> tool Hammer off"));
		Assert.DoesNotContain("[Exception]", o);
	}

	[Fact]
	public void AFullCarTakenOffPlaysTheRaceRewardAndAToolReactsAfter()
	{
		using GamePlay g = new GamePlay();
		string o = g.Play(_TO_FREE_PLAY + _CAR + "chassis off | wait 3 | look | wait 6 | tool Drill on | wait 2");
		string vReward = GamePlay.After(o, "> chassis off");
		Assert.Contains("RaceCarEndReward1(Clone) (960,540) spine crowd", vReward);
		Assert.Contains("[Sound] SFX_APP_50", vReward);
		// After the reward, a tool put in must still start its own scene.
		Assert.Contains("Building Script: ScriptFreePlayDrill", GamePlay.After(vReward, "> tool Drill on"));
		Assert.DoesNotContain("[Exception]", o);
	}

	[Fact]
	public void CarPartsPutOnAfterTheShellKeepTheirOwnTypeForTheRaceReward()
	{
		using GamePlay g = new GamePlay();
		// The right front wheel goes on last, after the shell, to check that it still counts as a
		// car part.
		string o = g.Play(_TO_FREE_PLAY + "chassis on | wait 2 | part CarWheelLeftFront on | wait 2 | part CarWheelRightRear on | wait 2 | part CarWheelLeftRear on"
			+ " | wait 2 | part CarFront on | wait 2 | part CarRear on | wait 2 | part CarTopFront on | wait 2 | part CarTopRear on | wait 2 | part CarShell on"
			+ " | wait 2 | part CarWheelRightFront on | wait 8 | chassis off | wait 3 | look");
		string vReward = GamePlay.After(o, "> chassis off");
		Assert.Contains("[Sound] SFX_APP_05", vReward);
		Assert.Contains("RaceCarEndReward1(Clone) (960,540) spine crowd", vReward);
		// No generic free-play reward may replace the race reward.
		Assert.DoesNotContain("FreeplayReward", vReward);
	}

	[Fact]
	public void AChassisPutOnDuringASceneWhoseToolIsTakenOutMovesToTheVehicleAfter()
	{
		using GamePlay g = new GamePlay();
		// The chassis goes on while the hammer scene plays, and the hammer is removed straight
		// after with no wait between.
		string o = g.Play(_TO_FREE_PLAY + "tool Hammer on | wait 1 | chassis on | tool Hammer off | wait 15 | part CarWheelRightFront on | wait 2");
		// Everything after the move to the chassis recess is checked: branching restarts, and a
		// wheel then plays its sound.
		string vAfter = GamePlay.After(o, "Moving to location CHASSIS_RECESS");
		Assert.Contains("Building Script: ScriptFreePlayBranchingStart", vAfter);
		Assert.Contains("[Sound] SFX_APP_32", GamePlay.After(vAfter, "> part CarWheelRightFront on"));
		Assert.DoesNotContain("[Exception]", o);
	}
}
