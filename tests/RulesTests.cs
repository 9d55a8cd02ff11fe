/*
 * Tests the core library's rules in-process, without starting the game: how hardware state picks
 * the current tool and holds a port's item, when the callback queue runs a step, how status bits
 * map to parts and parts to chassis slots, and when firmware XML counts as a success. Each fact
 * builds its own objects. The firmware fact subscribes to a static event and unsubscribes
 * afterwards, so its list holds only the three parses it triggers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using WorkbenchApi.Core;
using Xunit;

/// <summary>The rules the jobs rest on, in-process: hardware state, the callback queue, the status bits, the firmware info.</summary>
public class RulesTests
{
	[Fact]
	public void LastToolInIsTheStateToolAndAPortKeepsItsItemUntilLeft()
	{
		HardwareStateInformation vState = new HardwareStateInformation();
		vState.setStateTool(STATE_TOOL.DRILL);
		vState.setStateTool(STATE_TOOL.HAMMER);
		// Setting DRILL a second time is expected not to make it the state tool again: HAMMER, the
		// last tool newly set, stays, and leaving HAMMER falls back to DRILL.
		vState.setStateTool(STATE_TOOL.DRILL);
		Assert.Equal(STATE_TOOL.HAMMER, vState.stateTool);
		vState.leaveStateTool(STATE_TOOL.HAMMER);
		Assert.Equal(STATE_TOOL.DRILL, vState.stateTool);

		vState.setStateChassisPort(STATE_CHASSIS.PORT_1, STATE_PORT.NONE);
		Assert.False(vState.hasAnyPortState());
		// Port 1 already holds NONE from the line above, so CAR is expected not to replace it
		// until leaveStateChassisPort clears the port.
		vState.setStateChassisPort(STATE_CHASSIS.PORT_1, STATE_PORT.CAR);
		Assert.False(vState.hasActivePortState(STATE_CHASSIS.PORT_1, STATE_PORT.CAR));
		vState.leaveStateChassisPort(STATE_CHASSIS.PORT_1);
		vState.setStateChassisPort(STATE_CHASSIS.PORT_1, STATE_PORT.CAR);
		Assert.True(vState.hasActivePortState(STATE_CHASSIS.PORT_1, STATE_PORT.CAR) && vState.hasAnyPortState());
	}

	[Fact]
	public void CallbackQueueRunsEachStepAfterItsOwnDelayOnceThePreviousOneStepped()
	{
		List<string> vRun = new List<string>();
		CallbackQueue vQueue = new CallbackQueue();
		vQueue.add(0f, () => vRun.Add("a"));
		vQueue.add(0.5f, () => vRun.Add("b"));
		vQueue.update(0.02f);
		Assert.Equal(new[] { "a" }, vRun);
		// A full second passes but "b" does not run, because "a" has not been stepped yet.
		vQueue.update(1f);
		Assert.Equal(new[] { "a" }, vRun);
		vQueue.step();
		vQueue.pause();
		// Time given while paused does not count: after unpause, 0.4 s is short of b's 0.5 s, and
		// 0.4 + 0.2 = 0.6 s reaches it.
		vQueue.update(1f);
		vQueue.unpause();
		vQueue.update(0.4f);
		Assert.Equal(new[] { "a" }, vRun);
		vQueue.update(0.2f);
		Assert.Equal(new[] { "a", "b" }, vRun);
	}

	[Fact]
	public void EveryPartHasOneStatusBitAndEachKindOfPartOneChassisSlot()
	{
		WorkbenchEventHandler vHandler = new WorkbenchEventHandler();
		// Byte 1 + i / 8 and bit i % 8 cover bytes 1 to 4, eight bits each; for example, i = 10 is
		// byte 2, bit 2.
		IEnumerable<VehiclePartId> vBits = Enumerable.Range(0, 32).Select(i => vHandler.GetVehicleIdFromByteBitIndex(1 + i / 8, i % 8));
		IEnumerable<VehiclePartId> vParts = Enum.GetValues<VehiclePartId>().Where(p => p != VehiclePartId.Empty);
		// Positions that map to Empty are dropped, and the rest, sorted, must equal every
		// non-Empty part, so no part is missing or has two bits.
		Assert.Equal(vParts, vBits.Where(p => p != VehiclePartId.Empty).OrderBy(p => p));
		// 0x80 has only bit 7 set and 0x7F has bits 0 to 6, so bit 7 is the most significant bit.
		Assert.True(Utilities.IsBitSet(0x80, 7) && !Utilities.IsBitSet(0x7F, 7));

		// Strips the Car, Bulldozer or Truck prefix so the same kind of part on each vehicle falls
		// into one group; Single after Distinct throws if a kind has more than one slot.
		IEnumerable<int> vSlotOfEachKind = vParts.GroupBy(p => Regex.Replace(p.ToString(), "^(Car|Bulldozer|Truck)", ""), Utilities.GetSlotFromVehiclePartId)
			.Select(g => g.Distinct().Single());
		Assert.Equal(Enumerable.Range(0, 9), vSlotOfEachKind.OrderBy(s => s));
		Assert.Equal(-1, Utilities.GetSlotFromVehiclePartId(VehiclePartId.Empty));
	}

	[Fact]
	public void FirmwareInfoSucceedsOnlyForItsIdWithVersionAndUrl()
	{
		List<FirmwareChecker.FirmwareParseData> vResults = new List<FirmwareChecker.FirmwareParseData>();
		Action<FirmwareChecker.FirmwareParseData> vOnParse = vResults.Add;
		FirmwareChecker.OnParseComplete += vOnParse;
		// Wrong id; right id without url; right id with version and url.
		foreach (string vFirmware in new[] { "id=\"other\" version=\"2.0\" url=\"x\"", "id=\"smart_workbench_2017\" version=\"1.1\"",
			"id=\"smart_workbench_2017\" version=\"1.1\" url=\"http://host/f.bin\"" })
		{
			XmlDocument vXml = new XmlDocument();
			vXml.LoadXml("<updates><firmware " + vFirmware + " /></updates>");
			new FirmwareChecker().ParseFirmwareInformation(vXml, ApiManager.FIRMWARE_ID);
		}
		FirmwareChecker.OnParseComplete -= vOnParse;

		Assert.Equal(new[] { false, false, true }, vResults.Select(r => r.didSucceed));
		Assert.Equal("http://host/f.bin", vResults[2].hostedUrl);
	}
}
