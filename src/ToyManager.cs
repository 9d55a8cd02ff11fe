/*
 * Keeps the connected state of the chassis, of every VehiclePartId and of every ToolId in one
 * lazily created instance, and turns state changes into events. The set methods only record a
 * state and mark it changed, and events go out when update() runs, through eventItemChassis for
 * the chassis and parts and eventItemToolTray for tools. Several changes between two updates
 * collapse into one event for the final state. The query methods read the stored states without
 * touching the pending flags.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using WorkbenchApi.Core;

public class ToyManager
{
    private static ToyManager _instance;

    public delegate void ToyEvent(TOY_ITEM pItem, TOY_EVENT pEvent, float pData);

    public delegate void ChassisEvent(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pData);

    /// <summary>
    /// Holds one connection flag and a pending-change flag, and subclasses decide what to send.
    /// </summary>
    private class Connectable
    {
        protected bool _isConnected;

        protected bool _isDirty;

        public Connectable()
        {
            _isConnected = false;
            _isDirty = false;
        }

        /// <summary>
        /// True when no change is waiting for update().
        /// </summary>
        public bool hasDispatchedEvent
        {
            get { return !_isDirty; }
        }

        public bool isConnected
        {
            get { return _isConnected; }
        }

        public void SetState(bool pConnected)
        {
            // Setting the same value again marks nothing, so repeated reports of one state send no
            // duplicate event.
            if (_isConnected == pConnected)
            {
                return;
            }

            // Starting disconnected, set true and then false before update: the first call marks
            // it changed, the second sets false, and update sends DETACHED for the final state.
            _isConnected = pConnected;
            _isDirty = true;
        }

        public void Update()
        {
            if (_isDirty)
            {
                // The flag is cleared before dispatch, so a handler that calls SetState again
                // makes a new pending change for the next update.
                _isDirty = false;
                DispatchEvent();
            }
        }

        protected virtual void DispatchEvent(){}
    }

    private class VehiclePart : Connectable
    {
        private VehiclePartId _id;

        public VehiclePart(VehiclePartId pId)
        {
            _id = pId;
        }

        protected override void DispatchEvent()
        {
            Debug.Log(string.Format("[VehiclePart](DispatchEvent) {0} {1}", _id, _isConnected));
            // The part id is mapped to its chassis sender and item so listeners receive the same
            // pair that isChassisItemConnected takes.
            ToyManager.instance.dispatchChassisToyEvent(WorkbenchApiInterface.GetChassisSenderFromVehiclePartId(_id), WorkbenchApiInterface.GetChassisItemFromVehiclePartId(_id), _isConnected);
        }
    }

    private class Chassis : Connectable
    {
        public Chassis()
        {
        }

        protected override void DispatchEvent()
        {
            Debug.Log(string.Format("[Chassis](DispatchEvent) {0} {1}", CHASSIS_SENDER.CHASSIS, _isConnected));
            // The chassis itself reports as the CHASSIS sender with item NONE.
            ToyManager.instance.dispatchChassisToyEvent(CHASSIS_SENDER.CHASSIS, CHASSIS_ITEM.NONE, _isConnected);
        }
    }

    private class Tool : Connectable
    {
        private ToolId _id;
        public Tool(ToolId pId)
        {
            _id = pId;
        }

        protected override void DispatchEvent()
        {
            ToyManager.instance.dispatchToolToyEvent(WorkbenchApiInterface.GetToyItemFromToolId(_id), _isConnected);
        }
    }

    #region EVENTS

    public event ToyEvent eventItemToolTray;

    public event ChassisEvent eventItemChassis;

    #endregion

    private Dictionary<VehiclePartId, VehiclePart> _vehicleParts;

    private Dictionary<ToolId, Tool> _tools;

    private Chassis _chassis;

    #region CONSTRUCTOR

    /// <summary>
    /// Entries are created up front for each enum value, so the setters and queries can index the
    /// dictionaries directly.
    /// </summary>
    private ToyManager()
    {
        _chassis = new Chassis();
        _vehicleParts = new Dictionary<VehiclePartId, VehiclePart>();
        _tools = new Dictionary<ToolId, Tool>();

        VehiclePartId[] parts = (VehiclePartId[])Enum.GetValues(typeof(VehiclePartId));
        for (int i = 0; i < parts.Length; ++i)
        {
            _vehicleParts.Add(parts[i], new VehiclePart(parts[i]));
        }

        ToolId[] tools = (ToolId[])Enum.GetValues(typeof(ToolId));
        for (int i = 0; i < tools.Length; ++i)
        {
            _tools.Add(tools[i], new Tool(tools[i]));
        }
        
    }

    #endregion

    #region PROPERTIES

    /// <summary>
    /// Created on first access, after which all callers share the same state.
    /// </summary>
    public static ToyManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ToyManager();
            }
            return _instance;
        }
    }

    #endregion

    #region API

    public void setToolState(ToolId pId, bool pConnected)
    {
        // The indexer throws for an id that has no entry, for example an integer cast to ToolId
        // that is outside the enum.
        _tools[pId].SetState(pConnected);
    }

    public void setChassisState(bool pConnected)
    {
        _chassis.SetState(pConnected);
    }

    public void setVehiclePartState(VehiclePartId pId, bool pConnected)
    {
        _vehicleParts[pId].SetState(pConnected);
    }

    /// <summary>
    /// Sends pending events in this order: chassis, then tools, then vehicle parts.
    /// </summary>
    public void update()
    {
        _chassis.Update();

        foreach (KeyValuePair<ToolId, Tool> item in _tools)
        {
            item.Value.Update();
        }

        foreach (KeyValuePair<VehiclePartId, VehiclePart> item in _vehicleParts)
        {
            item.Value.Update();
        }
    }

    #endregion

    #region LOCAL_METHODS

    /// <summary>
    /// Dispatch a toy event.
    /// </summary>
    private void dispatchToolToyEvent(TOY_ITEM pItem, bool pAttached)
    {
        // With no subscribers the change is dropped, and the pending flag has already been cleared
        // by Connectable.Update.
        if (eventItemToolTray == null)
        {
            return;
        }

        // The float argument is always 0 here.
        eventItemToolTray(pItem, pAttached ? TOY_EVENT.ATTACHED : TOY_EVENT.DETACHED, 0.0f);
    }

    private void dispatchChassisToyEvent(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, bool pAttached)
    {
        if (eventItemChassis == null)
        {
            return;
        }

        eventItemChassis(pSender, pItem, pAttached ? TOY_EVENT.ATTACHED : TOY_EVENT.DETACHED, 0.0f);
    }

    public bool isToolTagConnected(TOY_ITEM pTag)
    {
        // NONE is answered before the mapping, so it never reaches the tool lookup.
        if (pTag == TOY_ITEM.NONE)
        {
            return false;
        }

        ToolId id = WorkbenchApiInterface.GetToolIdFromToyItem(pTag);

        return _tools[id].isConnected;
    }

    public bool isChassisConnected
    {
        get
        {
            return _chassis.isConnected;
        }
    }

    public bool isChassisItemConnected(CHASSIS_ITEM pItem, CHASSIS_SENDER pSender)
    {
        VehiclePartId id = WorkbenchApiInterface.GetVehiclePartIdFromChassisSenderAndItem(pSender, pItem);
        return _vehicleParts[id].isConnected;
    }

    public bool isChassisPortConnected(CHASSIS_SENDER pSender)
    {
        // A port counts as connected if the CAR, BULLDOZER or TRUCK part on that sender is
        // connected, and the checks stop at the first connected part.
        VehiclePartId id = WorkbenchApiInterface.GetVehiclePartIdFromChassisSenderAndItem(pSender, CHASSIS_ITEM.CAR);
        if(_vehicleParts[id].isConnected)
        {
            return true;
        }
        
        id = WorkbenchApiInterface.GetVehiclePartIdFromChassisSenderAndItem(pSender, CHASSIS_ITEM.BULLDOZER);
        if(_vehicleParts[id].isConnected)
        {
            return true;
        }

        id = WorkbenchApiInterface.GetVehiclePartIdFromChassisSenderAndItem(pSender, CHASSIS_ITEM.TRUCK);
        if(_vehicleParts[id].isConnected)
        {
            return true;
        }

        return false;
    }

    public bool hasAnyPortState()
    {
        // Looks only at vehicle parts, so a connected chassis with no parts returns false.
        foreach (VehiclePartId pair in _vehicleParts.Keys)
        {
            if (_vehicleParts[pair].isConnected)
            {
                return true;
            }
        }

        return false;
    }

    public bool hasAnyToolState()
    {
        foreach (ToolId pair in _tools.Keys)
        {
            if (_tools[pair].isConnected)
            {
                Debug.Log("[ToyManager](hasAnyToolState) " + pair + " is connected.");
                return true;
            }
        }

        return false;
    }

    public List<TOY_ITEM> getToolEnumList()
    {
        // Returns a new list of every TOY_ITEM value, NONE included.
        return ((TOY_ITEM[])Enum.GetValues(typeof(TOY_ITEM))).Cast<TOY_ITEM>().ToList();
    }

    #endregion
}
