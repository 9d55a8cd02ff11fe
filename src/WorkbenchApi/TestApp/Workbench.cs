using UnityEngine;
using WorkbenchApi.Core;


namespace WorkbenchApi.TestApp
{
    /// <summary>
    /// Mirrors the workbench on the test app's screen: the chassis and its slots, and the tool tray.
    /// </summary>
    public class Workbench : MonoBehaviour
    {
        public Chassis chassis;
        public ToolTray toolTray;

        private void Start()
        {
            WorkbenchEventHandler.ChassisConnectedEvent += HandleOnChassisConnectedEvent;
            WorkbenchEventHandler.VehiclePartConnectedEvent += HandleOnVehiclePartConnectedEvent;
            WorkbenchEventHandler.ToolConnectedEvent += HandleOnToolConnectedEvent;
        }

        private void OnDestroy()
        {
            WorkbenchEventHandler.ChassisConnectedEvent -= HandleOnChassisConnectedEvent;
            WorkbenchEventHandler.VehiclePartConnectedEvent -= HandleOnVehiclePartConnectedEvent;
            WorkbenchEventHandler.ToolConnectedEvent -= HandleOnToolConnectedEvent;
        }

        #region Event Handler Methods
        private void HandleOnChassisConnectedEvent(bool pConnected)
        {
            if (pConnected) chassis.Connect();
            else chassis.Disconnect();
        }

        private void HandleOnVehiclePartConnectedEvent(VehiclePartId pId, bool pConnected)
        {
            // The unused bits of the status map to Empty, which has no slot.
            if (pId == VehiclePartId.Empty) return;

            if (pConnected) chassis.AddPart(pId);
            else chassis.RemovePart(pId);
        }

        private void HandleOnToolConnectedEvent(ToolId pId, bool pConnected)
        {
            if (pConnected) toolTray.Add(pId);
            else toolTray.Remove(pId);
        }
        #endregion
    }
}
