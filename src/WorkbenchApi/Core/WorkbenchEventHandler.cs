using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;


namespace WorkbenchApi.Core
{
    public class WorkbenchEventHandler : HardwareEventHandler
    {
        private byte[] _lastStatus;

        private Dictionary<VehiclePartId, VehiclePart> _vehicleParts;
        private Dictionary<ToolId, Tool> _tools;
        private Chassis _chassis;

        private Timer _disableSpeechTimer;

        #region Core Delegates and Event Dispatchers
        public static event Action<bool> ChassisConnectedEvent;
        private static void DispatchChassisConnected(bool pConnected)
        {
            if (ChassisConnectedEvent != null) ChassisConnectedEvent(pConnected);
        }

        public static event Action<VehiclePartId, bool> VehiclePartConnectedEvent;
        private static void DispatchVehiclePartConnected(VehiclePartId pId, bool pConnected)
        {
            if (VehiclePartConnectedEvent != null) VehiclePartConnectedEvent(pId, pConnected);
        }

        public static event Action<ToolId, bool> ToolConnectedEvent;
        private static void DispatchToolConnected(ToolId pId, bool pConnected)
        {
            if (ToolConnectedEvent != null) ToolConnectedEvent(pId, pConnected);
        }
        #endregion Core Delegates and Event Dispatchers

        protected override void Start()
        {
            base.Start();

            _lastStatus = new byte[45];

            _chassis = new Chassis();

            _vehicleParts = new Dictionary<VehiclePartId, VehiclePart>();

            VehiclePartId[] vids = (VehiclePartId[])Enum.GetValues(typeof(VehiclePartId));

            for (int i = 0; i < vids.Length; i++)
            {
                _vehicleParts.Add(vids[i], new VehiclePart(vids[i]));
            }

            _tools = new Dictionary<ToolId, Tool>();

            ToolId[] tids = (ToolId[])Enum.GetValues(typeof(ToolId));

            for (int i = 0; i < tids.Length; i++)
            {
                _tools.Add(tids[i], new Tool(tids[i]));
            }

            _disableSpeechTimer = new Timer(1f, ApiManager.instance.bridgeHardare.DisableLocalSpeech);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            _vehicleParts.Clear();
            _tools.Clear();

            _disableSpeechTimer.Dispose();

            _vehicleParts = null;
            _tools = null;
            _chassis = null;

            _disableSpeechTimer = null;
        }

        protected void Update()
        {
            _disableSpeechTimer.Update(Time.unscaledDeltaTime);
            UpdateWorkBenchEvents();
        }

        /// <summary>
        /// Handles event when platform reads from BLE.
        /// </summary>
        /// <param name="pMessage">The string passed in that represents a space-delimited list of bytes.</param>
        protected override void OnBleDidReceiveData(string pMessage)
        {
            base.OnBleDidReceiveData(pMessage);

            UpdateWorkbenchStatus(pMessage);
        }

        /// <summary>
        /// Receive a string from the device and change our internal workbench status after comparing it to our previous one.
        /// Space-delimited list of bytes.
        /// </summary>
        /// <param name="pHexStatusString">The string passed in that represents a space-delimited list of bytes.</param>
        private void UpdateWorkbenchStatus(string pHexStatusString)
        {
            if (String.IsNullOrEmpty(pHexStatusString)) return;

            //Split the string on whitespace to get the each individual byte
            string[] hexStatusByteStrings = pHexStatusString.Split(' ');

            for (int i = 0; i < hexStatusByteStrings.Length && i < _lastStatus.Length; i++)
            {
                //Get status byte at this index and remove any whitespace
                string lHexStatusByteString = Utilities.RemoveWhiteSpace(hexStatusByteStrings[i]);
                if (String.IsNullOrEmpty(lHexStatusByteString)) return;

                byte lStatusByte;
                if (!Byte.TryParse(lHexStatusByteString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out lStatusByte)) return;

                //if current byte is not the same as it was before, change it and make the change
                if (HasByteChanged(i, lStatusByte)) SetData(i, lStatusByte);
            }
        }


        private void UpdateWorkBenchEvents()
        {
            _chassis.Update(Time.unscaledDeltaTime);

            foreach (KeyValuePair<ToolId, Tool> entry in _tools)
            {
                entry.Value.Update(Time.unscaledDeltaTime);
            }

            foreach (KeyValuePair<VehiclePartId, VehiclePart> entry in _vehicleParts)
            {
                entry.Value.Update(Time.unscaledDeltaTime);
            }
        }

        /// <summary>
        /// Check to see if the incomming byte pStatusByte is different from the cached Workbench Status byte at index pIndex
        /// </summary>
        /// <param name="pIndex">The byte index within _lastStatus's data to check</param>
        /// <param name="pStatusByte">The new incomming data byte to compare against the cached value at pIndex</param>
        /// <returns>True if there is new data at that index. Else, false.</returns>
        private bool HasByteChanged(int pIndex, byte pStatusByte)
        {
            bool hasChanged = (_lastStatus[pIndex] != pStatusByte);

            return hasChanged;
        }

        /// <summary>
        /// Given an index, set the local Workbench Status to the incoming byte pStatusByte and update the _lastStatus array with the new byte
        /// Note: _lastStatus will always contain the LAST state of the data array.
        /// Note: All bit conversions below, check for IsBitSet(), which is TRUE when IT IS CONNECTED, and FALSE when IT IS DISCONNECTED
        /// </summary>
        /// <param name="pIndex">The index to force-set first.</param>
        /// <param name="pStatusByte">The incomming byte to put into the cached Workbench Status array at index pIndex</param>
        private void SetData(int pIndex, byte pStatusByte)
        {
            switch (pIndex)
            {
                case 0:
                    break;
                case 1:
                    _chassis.SetState(!pStatusByte.Equals((byte)0));
                    break;
                case 2:
                    for (int i = 0; i < 8; i++) _vehicleParts[GetVehicleIdFromByteBitIndex(1, i)].SetState(Utilities.IsBitSet(pStatusByte, i));
                    break;
                case 3:
                    for (int i = 0; i < 8; i++) _vehicleParts[GetVehicleIdFromByteBitIndex(2, i)].SetState(Utilities.IsBitSet(pStatusByte, i));
                    break;
                case 4:
                    for (int i = 0; i < 8; i++) _vehicleParts[GetVehicleIdFromByteBitIndex(3, i)].SetState(Utilities.IsBitSet(pStatusByte, i));
                    break;
                case 5:
                    for (int i = 0; i < 8; i++) _vehicleParts[GetVehicleIdFromByteBitIndex(4, i)].SetState(Utilities.IsBitSet(pStatusByte, i));
                    break;
                case 6:
                    _tools[ToolId.Drill].SetState(!pStatusByte.Equals((byte)0));
                    break;
                case 7:
                    _tools[ToolId.TapeMeasurer].SetState(!pStatusByte.Equals((byte)0));
                    break;
                case 8:
                    _tools[ToolId.Hammer].SetState(!pStatusByte.Equals((byte)0));
                    break;
                case 9:
                    _tools[ToolId.Wrench].SetState(!pStatusByte.Equals((byte)0));
                    break;
                case 10:
                    _tools[ToolId.PhillipsScrewdriver].SetState(!pStatusByte.Equals((byte)0));
                    break;
                case 11:
                    _tools[ToolId.StraightScrewdriver].SetState(!pStatusByte.Equals((byte)0));
                    break;
                case 12:
                    _tools[ToolId.Pliers].SetState(!pStatusByte.Equals((byte)0));
                    break;
                case 13:
                    _tools[ToolId.SocketWrench].SetState(!pStatusByte.Equals((byte)0));
                    break;
                case 14:
                    _tools[ToolId.Level].SetState(!pStatusByte.Equals((byte)0));
                    break;

                default:
                    break;
            }

            _lastStatus[pIndex] = pStatusByte;
        }

        /// <summary>
        /// Given byteIndex and bitIndex, returns the appropriate VehiclePartId assosiated with that byte and bit index.
        /// </summary>
        /// <param name="pByteIndex">The byte index within _lastStatus's data to query against</param>
        /// <param name="pBitIndex">The bit index within _lastStatus's data to query against</param>
        /// <returns>A VehiclePartId corrisponding to the correct byte and bit index.</returns>
        public VehiclePartId GetVehicleIdFromByteBitIndex(int pByteIndex, int pBitIndex)
        {
            switch (pByteIndex)
            {
                case 1:
                    return GetVehicleIdFromByte01BitIndex(pBitIndex);
                case 2:
                    return GetVehicleIdFromByte02BitIndex(pBitIndex);
                case 3:
                    return GetVehicleIdFromByte03BitIndex(pBitIndex);
                case 4:
                    return GetVehicleIdFromByte04BitIndex(pBitIndex);
                default:
                    return VehiclePartId.Empty;
            }
        }

        private VehiclePartId GetVehicleIdFromByte01BitIndex(int pBitIndex)
        {
            switch (pBitIndex)
            {
                case 0:
                    return VehiclePartId.CarWheelLeftRear;
                case 1:
                    return VehiclePartId.CarWheelLeftFront;
                case 2:
                    return VehiclePartId.CarFront;
                case 3:
                    return VehiclePartId.CarShell;
                case 4:
                    return VehiclePartId.CarTopRear;
                case 5:
                    return VehiclePartId.CarRear;
                case 6:
                    return VehiclePartId.CarWheelRightRear;
                case 7:
                    return VehiclePartId.CarWheelRightFront;
                default:
                    return VehiclePartId.Empty;
            }
        }

        private VehiclePartId GetVehicleIdFromByte02BitIndex(int pBitIndex)
        {
            switch (pBitIndex)
            {
                case 0:
                    return VehiclePartId.BulldozerWheelLeftFront;
                case 1:
                    return VehiclePartId.BulldozerFront;
                case 2:
                    return VehiclePartId.BulldozerShell;
                case 3:
                    return VehiclePartId.BulldozerTopRear;
                case 4:
                    return VehiclePartId.BulldozerRear;
                case 5:
                    return VehiclePartId.BulldozerWheelRightRear;
                case 6:
                    return VehiclePartId.BulldozerWheelRightFront;
                case 7:
                    return VehiclePartId.CarTopFront;
                default:
                    return VehiclePartId.Empty;
            }
        }

        private VehiclePartId GetVehicleIdFromByte03BitIndex(int pBitIndex)
        {
            switch (pBitIndex)
            {
                case 0:
                    return VehiclePartId.TruckFront;
                case 1:
                    return VehiclePartId.TruckShell;
                case 2:
                    return VehiclePartId.TruckTopRear;
                case 3:
                    return VehiclePartId.TruckRear;
                case 4:
                    return VehiclePartId.TruckWheelRightRear;
                case 5:
                    return VehiclePartId.TruckWheelRightFront;
                case 6:
                    return VehiclePartId.BulldozerTopFront;
                case 7:
                    return VehiclePartId.BulldozerWheelLeftRear;
                default:
                    return VehiclePartId.Empty;
            }
        }

        private VehiclePartId GetVehicleIdFromByte04BitIndex(int pBitIndex)
        {
            switch (pBitIndex)
            {
                case 0:
                    return VehiclePartId.Empty;
                case 1:
                    return VehiclePartId.Empty;
                case 2:
                    return VehiclePartId.Empty;
                case 3:
                    return VehiclePartId.Empty;
                case 4:
                    return VehiclePartId.Empty;
                case 5:
                    return VehiclePartId.TruckTopFront;
                case 6:
                    return VehiclePartId.TruckWheelLeftRear;
                case 7:
                    return VehiclePartId.TruckWheelLeftFront;
                default:
                    return VehiclePartId.Empty;
            }
        }

        /// <summary>
        /// Extend handle event when device connects.
        /// </summary>
        protected override void HandleOnBleDidConnectEvent()
        {
            base.HandleOnBleDidConnectEvent();

            _disableSpeechTimer.Start();
            ApiManager.instance.bridgeHardare.DisableLocalSpeech();
        }

        /// <summary>
        /// Extend handle event when device disconnects.
        /// </summary>
        protected override void HandleOnBleDidDisconnectEvent()
        {
            base.HandleOnBleDidDisconnectEvent();
            
            _disableSpeechTimer.Stop();
        }


        #region Private Inner Classes
        private class Connectable
        {
            static readonly float _DISPATCH_TIME = 0.1f;
            protected bool _isConnected;
            private float _timer;

            public bool isDirty { get { return _timer > 0f; } }

            public Connectable()
            {
                _isConnected = false;
                _timer = 0f;
            }

            public void SetState(bool pConnected)
            {
                if (_isConnected == pConnected) return;

                if (isDirty) _timer = 0f;
                else _timer = _DISPATCH_TIME;

                _isConnected = pConnected;
            }

            public void Update(float dt)
            {
                if (isDirty)
                {
                    _timer -= dt;

                    if (_timer <= 0f)
                    {
                        _timer = 0f;
                        DispatchEvent();
                    }
                }
            }

            protected virtual void DispatchEvent()
            {

            }
        }

        private class Chassis : Connectable
        {
            public Chassis() : base()
            {
            }

            protected override void DispatchEvent()
            {
                DispatchChassisConnected(_isConnected);
            }
        }

        private class VehiclePart : Connectable
        {
            private VehiclePartId _id;

            public VehiclePart(VehiclePartId pId) : base()
            {
                _id = pId;
            }

            protected override void DispatchEvent()
            {
                DispatchVehiclePartConnected(_id, _isConnected);
            }
        }

        private class Tool : Connectable
        {
            private ToolId _id;

            public Tool(ToolId pId) : base()
            {
                _id = pId;
            }

            protected override void DispatchEvent()
            {
                DispatchToolConnected(_id, _isConnected);
            }
        }
        #endregion Private Inner Classes
    }
}
