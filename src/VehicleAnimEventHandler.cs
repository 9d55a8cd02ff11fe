/*
 * Unity component that turns a call to OnLeaveFinished into a VEHICLE_LEAVE_ANIM_COMPLETE event
 * sent through the shared dispatcher; its constructor and Start do nothing.
 */
using UnityEngine;

public class VehicleAnimEventHandler : MonoBehaviour
{
    #region ================ PUBLIC METHODS ================

    public VehicleAnimEventHandler() {}

    #endregion

    #region ================ PRIVATE METHODS ================

    private void Start() {}

    #endregion

    #region ================ EVENT HANDLERS ================

    public void OnLeaveFinished() 
    {
        SoltaRa.instance.dispatcher.dispatchEvent( new WMEvent( EVENT.VEHICLE_LEAVE_ANIM_COMPLETE ) );
    }

    #endregion
}
