public partial class WorkbenchApiInterface
{
	/// <summary>
	/// The values GetBleState answers. Connected and Ready let the game go on; the others open the
	/// Bluetooth screen (Disconnected: the device has no usable Bluetooth LE).
	/// </summary>
	public static class BLE_State
	{
		public const int Error_0 = 0;
		public const int Connected = 1;
		public const int Disconnected = 2;
		public const int CredentialsMismatch = 3;
		public const int BluetoothDisabled = 4;
		public const int Ready = 5;
	}
}
