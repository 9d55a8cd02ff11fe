using UnityEngine;

namespace WorkbenchApi.Core
{
	/// <summary>
	/// Follows connection state from the static hardware events; Dispose must be called, since the
	/// static events otherwise hold this instance alive.
	/// </summary>
	public class BleDevice
	{
		private bool _isConnected;
		/// <summary>
		/// Initializes a new instance of the <see cref="WorkbenchApi.Core.BleDevice"/> class.
		/// </summary>
		public BleDevice()
		{
			// Subscribing in the constructor means the state is false until the next connect
			// event, even when a device is already connected.
			HardwareEventHandler.OnBleDidDisconnectEvent += HandleOnBleDidDisconnectEvent;
			HardwareEventHandler.OnBleDidConnectEvent += HandleOnBleDidConnectEvent;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is connected.
		/// </summary>
		/// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
		public bool isConnected { get { return _isConnected; } }

		/// <summary>
		/// Dispose this instance and all event registrations this instance has.
		/// </summary>
		public void Dispose()
		{
			HardwareEventHandler.OnBleDidDisconnectEvent -= HandleOnBleDidDisconnectEvent;
			HardwareEventHandler.OnBleDidConnectEvent -= HandleOnBleDidConnectEvent;
		}

		#region Events

		/// <summary>
		/// Events complimentary to <see cref="WorkbenchApi.Core.HardwareEventHandler.OnBleDidConnectEvent"/>
		/// </summary>
		protected virtual void HandleOnBleDidConnectEvent()
		{
			 _isConnected = true;
		}

		/// <summary>
		/// Events complimentary to <see cref="WorkbenchApi.Core.HardwareEventHandler.OnBleDidDisconnectEvent"/>
		/// </summary>
		protected virtual void HandleOnBleDidDisconnectEvent()
		{
			_isConnected = false;
		}

		#endregion
	}
}
