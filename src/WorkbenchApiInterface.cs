/*
 * Bridges a Bluetooth workbench device to the game by keeping a scan-and-connect loop running and
 * forwarding its attach events to ToyManager. Awake must run before ApiManager raises its start
 * event, because that event is what calls Start, and Start subscribes every hardware and workbench
 * handler. Each scan result is searched for the workbench by normalised name: a match connects by
 * list index, and no match, a scan error or any connect or disconnect error starts a new scan.
 * While SimulatorController is active, hardware attach events and connect or disconnect
 * notifications are dropped, and IsConnected reports true. The static helpers convert between
 * device identifiers and game enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WorkbenchApi.Core;

public partial class WorkbenchApiInterface 
{
	/// <summary>
	/// Lazily created by the instance getter and then reused, so every caller shares one set of
	/// subscriptions and flags.
	/// </summary>
	private static WorkbenchApiInterface _instance;

	/// <summary>
	/// Set by Start so a second call, whether from the event or a direct call, returns before
	/// adding duplicate handlers.
	/// </summary>
	private bool _flagStarted;
	/// <summary>
	/// Set by Awake so the start event gets Start attached only once, however many times Awake
	/// runs.
	/// </summary>
	private bool _flagAwoke;
	
	//######################//
	//### INIT FUNCTIONS ###//
	//######################//

	public WorkbenchApiInterface()
	{
		_flagStarted = false;
		_flagAwoke = false;
	}
	
	public static WorkbenchApiInterface instance
	{
		get 
		{
			if(_instance == null)
			{
				_instance = new WorkbenchApiInterface();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Defers the real setup to Start, which runs when ApiManager raises ApiManagerStartEvent.
	/// </summary>
	public void Awake()
	{
		if (_flagAwoke) 
		{
			return;
		}

		_flagAwoke = true;

		ApiManager.ApiManagerStartEvent += Start;
	}

	public void Start()
	{
		if (_flagStarted) 
		{
			return;
		}

		_flagStarted = true;

		Debug.Log("[WorkbenchApiInterface](Start)");

		// Start detaches itself so a later raise of the start event does not call it again; the
		// flag check above would also stop it, but this removes the subscription outright.
		ApiManager.ApiManagerStartEvent -= Start;

		WorkbenchEventHandler.ToolConnectedEvent += OnToolConnected;
		WorkbenchEventHandler.ChassisConnectedEvent += OnChassisConnected;
		WorkbenchEventHandler.VehiclePartConnectedEvent += OnVehiclePartConnected;

		HardwareEventHandler.BleDidInitialize += OnBleDidInitialize;
		HardwareEventHandler.BleDidCompletePeripheralScan += OnBleDidCompletePeripheralScan;
		HardwareEventHandler.BleDidCompletePeripheralScanError += OnBleDidCompletePeripheralScanError;
		HardwareEventHandler.OnBleDidDisconnectEvent += OnBleDidDisconnect;
		HardwareEventHandler.BleDidDisconnectError += OnBleDidDisconnectError;
		HardwareEventHandler.OnBleDidConnectEvent += OnBleDidConnect;
		HardwareEventHandler.BleDidConnectError += OnBleDidConnectError;
	}

    /// <summary>
    /// The simulator check comes first, so simulated play counts as connected even when no
    /// Bluetooth link exists.
    /// </summary>
    public bool IsConnected()
    {
        if (SimulatorController.isActive)
        {
            return true;
        }

        return ApiManager.instance.hardareEventHandler.isConnected;
    }

	//##################################//
	//### BLUETOOTH EVENT LISTENERS ###//
	//##################################//

	private void OnBleDidInitialize()
	{
		Debug.Log("[WorkbenchApiInterface](HandleOnBleDidInitializeEvent)");
		ApiManager.instance.ScanForPeripherals();
	}

	/// <summary>
	/// Scans only until the first match; the loop keeps the index in step with the list position,
	/// so the index sent to ConnectPeripheralAtIndex refers to the same entry. For example, in a
	/// list of "Speaker" and "MGA_Work bench", "Speaker" does not match and raises the index to 1,
	/// and the second name then matches. The foreach casts each element to string. An empty list or
	/// one with no match falls through to a new scan.
	/// </summary>
	private void OnBleDidCompletePeripheralScan(List<object> pPeripherals)
	{
		int i = 0;

		string peripheralName = string.Empty;
			
		foreach(string name in pPeripherals) 
		{
			peripheralName = name.ToLower();
			// Except works as a set difference, so besides dropping spaces and underscores it also
			// drops every repeated character after its first use. "BRAVANIX_Work bench" still
			// becomes "mgaworkbench" because that target has no repeated letter. A name with
			// doubled letters would not survive this unchanged.
			peripheralName = new string(peripheralName.ToArray().Except(" _").ToArray());
			
			if(peripheralName.Equals("mgaworkbench"))
			{
				ApiManager.instance.ConnectPeripheralAtIndex(i);
				return;
			}
			else
			{
				i++;
			}
		}

		// No workbench was found, so scanning repeats. Each failed scan therefore triggers the
		// next one until a match or an error handler takes over.
		ApiManager.instance.ScanForPeripherals();
	}

	/// <summary>
	/// The error code is ignored; every scan error leads straight to another scan.
	/// </summary>
	private void OnBleDidCompletePeripheralScanError(string pErrorCode)
	{
		ApiManager.instance.ScanForPeripherals();
	}

	private void OnBleDidDisconnect()
	{
		Debug.Log("[WorkbenchApiInterface](OnBleDidDisconnect) Disconnected.");
		// The rescan runs before the simulator check, so the device is searched for again even
		// during simulated play; only the DISCONNECT flow event is skipped there.
		ApiManager.instance.ScanForPeripherals();

		if (SimulatorController.isActive)
		{
			return;
		}

		ConstantsEvent.dispatchFlowEvent(FLOW.DISCONNECT);
	}

	private void OnBleDidDisconnectError(string pErrorCode)
	{
		ApiManager.instance.ScanForPeripherals();
	}

	/// <summary>
	/// Success triggers no new scan, so the scan loop rests while the link holds and restarts from
	/// OnBleDidDisconnect.
	/// </summary>
	private void OnBleDidConnect()
	{
		Debug.Log("[WorkbenchApiInterface](OnBleDidConnect) Connection Success!");

		if (SimulatorController.isActive)
		{
			return;
		}

		ConstantsEvent.dispatchEvent(EVENT.HARDWARE_CONNECT);
	}
	
	private void OnBleDidConnectError(string pErrorCode)
	{
		ApiManager.instance.ScanForPeripherals();
	}

	/// <summary>
	/// Passes the value through from ApiManager unchanged; its meaning is defined there.
	/// </summary>
	public int GetBleState()
	{
		return ApiManager.instance.GetBleState();
	}

	//#####################################//
	//### DEVICE CONNECT EVENT LISTENER ###//
	//#####################################//

	private void OnChassisConnected(bool pConnected)
	{
		if (SimulatorController.isActive)
		{
			return;
		}

		Debug.Log("[WorkbenchApiInterface](OnChassisConnected) Chassis connected: " + pConnected);

		ToyManager.instance.setChassisState(pConnected);
	}

	private void OnToolConnected(ToolId pToolId, bool pConnected)
	{
		if (SimulatorController.isActive)
		{
			return;
		}

		Debug.Log("[WorkbenchApiInterface](OnToolConnected) " + pToolId + " connected: " + pConnected);

		ToyManager.instance.setToolState(pToolId, pConnected);
	}

	private void OnVehiclePartConnected(VehiclePartId pVehiclePartId, bool pConnected)
	{
		if (SimulatorController.isActive)
		{
			return;
		}

		Debug.Log("[WorkbenchApiInterface](OnVehiclePartConnected) " + pVehiclePartId + " connected: " + pConnected);

		ToyManager.instance.setVehiclePartState(pVehiclePartId, pConnected);
	}

	//######################//
	//### MAP ID HELPERS ###//
	//######################//	
	
	public static TOY_ITEM GetToyItemFromToolId(ToolId pToolId)
	{
		switch (pToolId)
		{
		case ToolId.Drill:
			return TOY_ITEM.DRILL;
		case ToolId.Hammer:
			return TOY_ITEM.HAMMER;
		case ToolId.Level:
			return TOY_ITEM.LEVEL;
		case ToolId.PhillipsScrewdriver:
			return TOY_ITEM.SCREWDRIVER_PHILLIPS;
		case ToolId.Pliers:
			return TOY_ITEM.PLIERS;
		case ToolId.SocketWrench:
			return TOY_ITEM.WRENCH_SOCKET;
		case ToolId.StraightScrewdriver:
			return TOY_ITEM.SCREWDRIVER_FLAT;
		case ToolId.TapeMeasurer:
			return TOY_ITEM.MEASURING_TAPE;
		case ToolId.Wrench:
			return TOY_ITEM.WRENCH_CRESCENT;
		default:
			return TOY_ITEM.NONE;
		}	
	}
	
	/// <summary>
	/// An item with no tool, NONE included, returns Drill. Callers cannot tell that case apart from
	/// a real drill without checking the item first.
	/// </summary>
	public static ToolId GetToolIdFromToyItem(TOY_ITEM pToyItem)
	{
		switch (pToyItem)
		{
		case TOY_ITEM.DRILL:
			return ToolId.Drill;
		case TOY_ITEM.HAMMER:
			return ToolId.Hammer;
		case TOY_ITEM.LEVEL:
			return ToolId.Level;
		case TOY_ITEM.SCREWDRIVER_PHILLIPS:
			return ToolId.PhillipsScrewdriver;
		case TOY_ITEM.PLIERS:
			return ToolId.Pliers;
		case TOY_ITEM.WRENCH_SOCKET:
			return ToolId.SocketWrench;
		case TOY_ITEM.SCREWDRIVER_FLAT:
			return ToolId.StraightScrewdriver;
		case TOY_ITEM.MEASURING_TAPE:
			return ToolId.TapeMeasurer;
		case TOY_ITEM.WRENCH_CRESCENT:
			return ToolId.Wrench;
		default:
			return ToolId.Drill;
		}	
	}
	
	/// <summary>
	/// Selects the port by where the part sits on the vehicle, whatever the vehicle type. The three
	/// front-right wheels all give PORT_1, and the three shells all give PORT_9. The vehicle type
	/// is read separately by GetChassisItemFromVehiclePartId.
	/// </summary>
	public static CHASSIS_SENDER GetChassisSenderFromVehiclePartId(VehiclePartId pVehiclePartId)
	{
		switch (pVehiclePartId)
		{
		case VehiclePartId.BulldozerWheelRightFront:
		case VehiclePartId.TruckWheelRightFront:
		case VehiclePartId.CarWheelRightFront:
			return CHASSIS_SENDER.PORT_1;
			
		case VehiclePartId.BulldozerWheelLeftFront:
		case VehiclePartId.TruckWheelLeftFront:
		case VehiclePartId.CarWheelLeftFront:
			return CHASSIS_SENDER.PORT_2;
			
		case VehiclePartId.BulldozerWheelRightRear:
		case VehiclePartId.TruckWheelRightRear:
		case VehiclePartId.CarWheelRightRear:
			return CHASSIS_SENDER.PORT_3;
			
		case VehiclePartId.BulldozerWheelLeftRear:
		case VehiclePartId.TruckWheelLeftRear:
		case VehiclePartId.CarWheelLeftRear:
			return CHASSIS_SENDER.PORT_4;

		case VehiclePartId.BulldozerFront:
		case VehiclePartId.TruckFront:
		case VehiclePartId.CarFront:
			return CHASSIS_SENDER.PORT_5;
	
		case VehiclePartId.BulldozerRear:
		case VehiclePartId.TruckRear:
		case VehiclePartId.CarRear:
			return CHASSIS_SENDER.PORT_6;
			
		case VehiclePartId.BulldozerTopFront:
		case VehiclePartId.TruckTopFront:
		case VehiclePartId.CarTopFront:
			return CHASSIS_SENDER.PORT_7;
			
		case VehiclePartId.BulldozerTopRear:
		case VehiclePartId.TruckTopRear:
		case VehiclePartId.CarTopRear:
			return CHASSIS_SENDER.PORT_8;
	
		case VehiclePartId.BulldozerShell:
		case VehiclePartId.TruckShell:
		case VehiclePartId.CarShell:
			return CHASSIS_SENDER.PORT_9;
	
		default:
			return CHASSIS_SENDER.NONE;
		}
		
	}
	
	/// <summary>
	/// Selects the vehicle type and ignores the position; joined with
	/// GetChassisSenderFromVehiclePartId, it splits a part ID into a type and a port.
	/// </summary>
	public static CHASSIS_ITEM GetChassisItemFromVehiclePartId(VehiclePartId pVehiclePartId)
	{
		switch(pVehiclePartId)
		{
		case VehiclePartId.BulldozerFront:
		case VehiclePartId.BulldozerRear:
		case VehiclePartId.BulldozerShell:
		case VehiclePartId.BulldozerTopFront:
		case VehiclePartId.BulldozerTopRear:
		case VehiclePartId.BulldozerWheelLeftFront:
		case VehiclePartId.BulldozerWheelLeftRear:
		case VehiclePartId.BulldozerWheelRightFront:
		case VehiclePartId.BulldozerWheelRightRear:
			return CHASSIS_ITEM.BULLDOZER;

		case VehiclePartId.CarFront:
		case VehiclePartId.CarRear:
		case VehiclePartId.CarShell:
		case VehiclePartId.CarTopFront:
		case VehiclePartId.CarTopRear:
		case VehiclePartId.CarWheelLeftFront:
		case VehiclePartId.CarWheelLeftRear:
		case VehiclePartId.CarWheelRightFront:
		case VehiclePartId.CarWheelRightRear:
			return CHASSIS_ITEM.CAR;

		case VehiclePartId.TruckFront:
		case VehiclePartId.TruckRear:
		case VehiclePartId.TruckShell:
		case VehiclePartId.TruckTopFront:
		case VehiclePartId.TruckTopRear:
		case VehiclePartId.TruckWheelLeftFront:
		case VehiclePartId.TruckWheelLeftRear:
		case VehiclePartId.TruckWheelRightFront:
		case VehiclePartId.TruckWheelRightRear:
			return CHASSIS_ITEM.TRUCK;

		default:
			return CHASSIS_ITEM.NONE;
		}
	}
	
	/// <summary>
	/// Builds a fresh list on every call, in bulldozer, car, truck order, with one part per vehicle
	/// type at that port. NONE or any unmatched sender returns an empty list.
	/// </summary>
	public static List<VehiclePartId> GetVehiclePartIdsFromChassisSender(CHASSIS_SENDER pSender)
	{
		List<VehiclePartId> vehiclePartIds = new List<VehiclePartId>();
		
		switch (pSender)
		{
		case CHASSIS_SENDER.PORT_1:
			vehiclePartIds.Add(VehiclePartId.BulldozerWheelRightFront);
			vehiclePartIds.Add(VehiclePartId.CarWheelRightFront);
			vehiclePartIds.Add(VehiclePartId.TruckWheelRightFront);
			break;
			
		case CHASSIS_SENDER.PORT_2:
			vehiclePartIds.Add(VehiclePartId.BulldozerWheelLeftFront);
			vehiclePartIds.Add(VehiclePartId.CarWheelLeftFront);
			vehiclePartIds.Add(VehiclePartId.TruckWheelLeftFront);
			break;
			
		case CHASSIS_SENDER.PORT_3:
			vehiclePartIds.Add(VehiclePartId.BulldozerWheelRightRear);
			vehiclePartIds.Add(VehiclePartId.CarWheelRightRear);
			vehiclePartIds.Add(VehiclePartId.TruckWheelRightRear);
			break;
			
		case CHASSIS_SENDER.PORT_4:
			vehiclePartIds.Add(VehiclePartId.BulldozerWheelLeftRear);
			vehiclePartIds.Add(VehiclePartId.CarWheelLeftRear);
			vehiclePartIds.Add(VehiclePartId.TruckWheelLeftRear);
			break;
			
		case CHASSIS_SENDER.PORT_5:
			vehiclePartIds.Add(VehiclePartId.BulldozerFront);
			vehiclePartIds.Add(VehiclePartId.CarFront);
			vehiclePartIds.Add(VehiclePartId.TruckFront);
			break;
			
		case CHASSIS_SENDER.PORT_6:
			vehiclePartIds.Add(VehiclePartId.BulldozerRear);
			vehiclePartIds.Add(VehiclePartId.CarRear);
			vehiclePartIds.Add(VehiclePartId.TruckRear);
			break;

		case CHASSIS_SENDER.PORT_7:
			vehiclePartIds.Add(VehiclePartId.BulldozerTopFront);
			vehiclePartIds.Add(VehiclePartId.CarTopFront);
			vehiclePartIds.Add(VehiclePartId.TruckTopFront);
			break;

		case CHASSIS_SENDER.PORT_8:
			vehiclePartIds.Add(VehiclePartId.BulldozerTopRear);
			vehiclePartIds.Add(VehiclePartId.CarTopRear);
			vehiclePartIds.Add(VehiclePartId.TruckTopRear);
			break;

		case CHASSIS_SENDER.PORT_9:
			vehiclePartIds.Add(VehiclePartId.BulldozerShell);
			vehiclePartIds.Add(VehiclePartId.CarShell);
			vehiclePartIds.Add(VehiclePartId.TruckShell);
			break;
		}
		
		return vehiclePartIds;
	}
	
	/// <summary>
	/// Rebuilds a part ID from a port and a vehicle type, reversing the two split functions. For
	/// example, PORT_3 with CAR gives CarWheelRightRear, and that part maps back to PORT_3 and CAR.
	/// An unmatched sender returns Empty from the inner switch.
	/// </summary>
	public static VehiclePartId GetVehiclePartIdFromChassisSenderAndItem(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem)
	{
		switch (pItem)
		{
		case CHASSIS_ITEM.BULLDOZER:
			switch (pSender)
			{
			case CHASSIS_SENDER.PORT_1:
				return VehiclePartId.BulldozerWheelRightFront;
				
			case CHASSIS_SENDER.PORT_2:
				return VehiclePartId.BulldozerWheelLeftFront;
				
			case CHASSIS_SENDER.PORT_3:
				return VehiclePartId.BulldozerWheelRightRear;
				
			case CHASSIS_SENDER.PORT_4:
				return VehiclePartId.BulldozerWheelLeftRear;
				
			case CHASSIS_SENDER.PORT_5:
				return VehiclePartId.BulldozerFront;
				
			case CHASSIS_SENDER.PORT_6:
				return VehiclePartId.BulldozerRear;
				
			case CHASSIS_SENDER.PORT_7:
				return VehiclePartId.BulldozerTopFront;
				
			case CHASSIS_SENDER.PORT_8:
				return VehiclePartId.BulldozerTopRear;
				
			case CHASSIS_SENDER.PORT_9:
				return VehiclePartId.BulldozerShell;
				
			default:
				return VehiclePartId.Empty;
			}
			
		case CHASSIS_ITEM.CAR:
			switch (pSender)
			{
			case CHASSIS_SENDER.PORT_1:
				return VehiclePartId.CarWheelRightFront;
				
			case CHASSIS_SENDER.PORT_2:
				return VehiclePartId.CarWheelLeftFront;
				
			case CHASSIS_SENDER.PORT_3:
				return VehiclePartId.CarWheelRightRear;
				
			case CHASSIS_SENDER.PORT_4:
				return VehiclePartId.CarWheelLeftRear;
				
			case CHASSIS_SENDER.PORT_5:
				return VehiclePartId.CarFront;
				
			case CHASSIS_SENDER.PORT_6:
				return VehiclePartId.CarRear;
				
			case CHASSIS_SENDER.PORT_7:
				return VehiclePartId.CarTopFront;
				
			case CHASSIS_SENDER.PORT_8:
				return VehiclePartId.CarTopRear;
				
			case CHASSIS_SENDER.PORT_9:
				return VehiclePartId.CarShell;
				
			default:
				return VehiclePartId.Empty;
			}
			
		case CHASSIS_ITEM.TRUCK:
			switch (pSender)
			{
			case CHASSIS_SENDER.PORT_1:
				return VehiclePartId.TruckWheelRightFront;
				
			case CHASSIS_SENDER.PORT_2:
				return VehiclePartId.TruckWheelLeftFront;
				
			case CHASSIS_SENDER.PORT_3:
				return VehiclePartId.TruckWheelRightRear;
				
			case CHASSIS_SENDER.PORT_4:
				return VehiclePartId.TruckWheelLeftRear;
				
			case CHASSIS_SENDER.PORT_5:
				return VehiclePartId.TruckFront;
				
			case CHASSIS_SENDER.PORT_6:
				return VehiclePartId.TruckRear;
				
			case CHASSIS_SENDER.PORT_7:
				return VehiclePartId.TruckTopFront;
				
			case CHASSIS_SENDER.PORT_8:
				return VehiclePartId.TruckTopRear;
				
			case CHASSIS_SENDER.PORT_9:
				return VehiclePartId.TruckShell;
				
			default:
				return VehiclePartId.Empty;
			}
		}
		
		// Reached only when the item is not BULLDOZER, CAR or TRUCK, such as NONE.
		return VehiclePartId.Empty;
	}
}
