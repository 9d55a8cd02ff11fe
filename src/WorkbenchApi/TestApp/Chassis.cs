/*
 * Shows the workbench chassis in the UI: a toggle for its connection and one ChassisSlot per slot,
 * with each part routed to the slot index Utilities gives for its id.
 */
using UnityEngine;
using UnityEngine.UI;


namespace WorkbenchApi.TestApp
{
    public class Chassis : MonoBehaviour
    {
        public Toggle toggleChassis;
        public ChassisSlot[] slots;

        public void AddPart(Core.VehiclePartId pId)
        {
            int lindex = Core.Utilities.GetSlotFromVehiclePartId(pId);
            slots[lindex].AddPart(pId);
        }

        public void RemovePart(Core.VehiclePartId pId)
        {
            int lindex = Core.Utilities.GetSlotFromVehiclePartId(pId);
            slots[lindex].RemovePart();
        }

        public void Connect()
        {
            toggleChassis.isOn = true;
        }

        public void Disconnect()
        {
            toggleChassis.isOn = false;
        }
    }
}
