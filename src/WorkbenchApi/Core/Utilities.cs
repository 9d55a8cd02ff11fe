using System.Text.RegularExpressions;

namespace WorkbenchApi.Core
{
	public static class Utilities
	{
		private const int _SLOTS_PER_VEHICLE = 9;

		public static string RemoveWhiteSpace(string pText)
		{
			return Regex.Replace(pText, @"\s+", string.Empty);
		}

		public static bool IsBitSet(byte pByte, int pBitIndex)
		{
			return (pByte & (1 << pBitIndex)) != 0;
		}

		/// <summary>
		/// The chassis slot (0 to 8) a part sits in: front wheels, rear wheels, front, rear, top
		/// front, top rear, shell. Empty has no slot and gives -1.
		/// </summary>
		public static int GetSlotFromVehiclePartId(VehiclePartId pId)
		{
			if (pId == VehiclePartId.Empty) return -1;
			return ((int)pId - 1) % _SLOTS_PER_VEHICLE;
		}

		/// <summary>
		/// A readable name, e.g. "Car Wheel Right Front".
		/// </summary>
		public static string GetNameFromVehiclePartId(VehiclePartId pId)
		{
			return Regex.Replace(pId.ToString(), @"\B([A-Z])", " $1");
		}
	}
}
