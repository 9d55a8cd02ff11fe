namespace WorkbenchApi.Core
{
	/// <summary>
	/// The vehicle parts, nine per vehicle in chassis slot order (see Utilities.GetSlotFromVehiclePartId).
	/// </summary>
	public enum VehiclePartId
	{
		Empty = 0,

		CarWheelRightFront,
		CarWheelLeftFront,
		CarWheelRightRear,
		CarWheelLeftRear,
		CarFront,
		CarRear,
		CarTopFront,
		CarTopRear,
		CarShell,

		BulldozerWheelRightFront,
		BulldozerWheelLeftFront,
		BulldozerWheelRightRear,
		BulldozerWheelLeftRear,
		BulldozerFront,
		BulldozerRear,
		BulldozerTopFront,
		BulldozerTopRear,
		BulldozerShell,

		TruckWheelRightFront,
		TruckWheelLeftFront,
		TruckWheelRightRear,
		TruckWheelLeftRear,
		TruckFront,
		TruckRear,
		TruckTopFront,
		TruckTopRear,
		TruckShell
	}
}
