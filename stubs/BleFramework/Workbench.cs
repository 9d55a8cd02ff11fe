// Stand-in for the toy workbench behind the Bluetooth plugin (its tool tray, chassis, vehicle parts, power and firmware)
// and for the tablet's Bluetooth state. The start's commands set it:
//   tool ToolId on|off         Workbench.SetTool(ToolId.Hammer, true)
//   chassis on|off             Workbench.SetChassis(true)
//   part VehiclePartId on|off  Workbench.SetPart(VehiclePartId.CarShell, true)
//   device on|off              Workbench.SetPowered(false)     (off: scans don't find it, the link drops)
//   ble STATE                  Workbench.bleState = 4          (as WorkbenchApiInterface.BLE_State: 0 error, 1 connected,
//                                                                2 unsupported, 3 no permission, 4 Bluetooth off, 5 ready)
//   firmware VERSION           Workbench.firmwareVersion = "1.0"
//   failupdate on|off          Workbench.failNextUpdate = true (the next firmware update fails halfway)
using System;
using System.Collections.Generic;
using WorkbenchApi.Core;

namespace generalplus.com.blespeechplugin
{
	public static class Workbench
	{
		public const string NAME = "MGA_Workbench";
		public static int bleState = WorkbenchApiInterface.BLE_State.Ready;
		public static string firmwareVersion = "1.0";
		public static bool failNextUpdate;
		public static bool powered { get; private set; } = true;

		// One status byte per tool: bytes 6 to 14.
		static readonly ToolId[] _TOOLS = { ToolId.Drill, ToolId.TapeMeasurer, ToolId.Hammer, ToolId.Wrench, ToolId.PhillipsScrewdriver,
			ToolId.StraightScrewdriver, ToolId.Pliers, ToolId.SocketWrench, ToolId.Level };
		// The part sensors: bytes 2 to 5, bit 0 first (Empty = no sensor).
		static readonly VehiclePartId[] _PARTS = {
			VehiclePartId.CarWheelLeftRear, VehiclePartId.CarWheelLeftFront, VehiclePartId.CarFront, VehiclePartId.CarShell,
			VehiclePartId.CarTopRear, VehiclePartId.CarRear, VehiclePartId.CarWheelRightRear, VehiclePartId.CarWheelRightFront,
			VehiclePartId.BulldozerWheelLeftFront, VehiclePartId.BulldozerFront, VehiclePartId.BulldozerShell, VehiclePartId.BulldozerTopRear,
			VehiclePartId.BulldozerRear, VehiclePartId.BulldozerWheelRightRear, VehiclePartId.BulldozerWheelRightFront, VehiclePartId.CarTopFront,
			VehiclePartId.TruckFront, VehiclePartId.TruckShell, VehiclePartId.TruckTopRear, VehiclePartId.TruckRear,
			VehiclePartId.TruckWheelRightRear, VehiclePartId.TruckWheelRightFront, VehiclePartId.BulldozerTopFront, VehiclePartId.BulldozerWheelLeftRear,
			VehiclePartId.Empty, VehiclePartId.Empty, VehiclePartId.Empty, VehiclePartId.Empty,
			VehiclePartId.Empty, VehiclePartId.TruckTopFront, VehiclePartId.TruckWheelLeftRear, VehiclePartId.TruckWheelLeftFront };
		static readonly HashSet<ToolId> _tools = new HashSet<ToolId>();
		static readonly HashSet<VehiclePartId> _parts = new HashSet<VehiclePartId>();
		static bool _chassis;

		public static void SetTool(ToolId pTool, bool pIn) { if (pIn) _tools.Add(pTool); else _tools.Remove(pTool); }

		public static void SetPart(VehiclePartId pPart, bool pOn) { if (pOn) _parts.Add(pPart); else _parts.Remove(pPart); }

		public static void SetChassis(bool pOn) => _chassis = pOn;

		public static void SetPowered(bool pOn) => powered = pOn;

		/// <summary>The status it reports: byte 0 unused, 1 chassis, 2-5 part bits, 6-14 tools; hex, space-separated.</summary>
		public static string Status()
		{
			byte[] vStatus = new byte[6 + _TOOLS.Length];
			vStatus[1] = (byte)(_chassis ? 1 : 0);
			for (int i = 0; i < _PARTS.Length; i++) if (_PARTS[i] != VehiclePartId.Empty && _parts.Contains(_PARTS[i])) vStatus[2 + i / 8] |= (byte)(1 << (i % 8));
			for (int i = 0; i < _TOOLS.Length; i++) if (_tools.Contains(_TOOLS[i])) vStatus[6 + i] = 1;
			return BitConverter.ToString(vStatus).Replace('-', ' ');
		}
	}
}
