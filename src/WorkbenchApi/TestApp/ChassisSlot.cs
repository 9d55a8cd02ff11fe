/*
 * Displays one slot's contents as text; removing shows the name Utilities gives for
 * VehiclePartId.Empty, whichever part was there.
 */
using UnityEngine;
using UnityEngine.UI;


namespace WorkbenchApi.TestApp
{
    public class ChassisSlot : MonoBehaviour
    {
        public Text textValue;

        public void AddPart(Core.VehiclePartId pId)
        {
            textValue.text = Core.Utilities.GetNameFromVehiclePartId(pId);
        }

        public void RemovePart()
        {
            textValue.text = Core.Utilities.GetNameFromVehiclePartId(Core.VehiclePartId.Empty);
        }
    }
}
