/*
 * Sets one bit per building number in the caller's bitmap, eight per byte, low bit first.
 */
using System;
using System.Collections.Generic;

namespace RallaVel
{
	internal static class BuildingMapHelper
	{
		public static byte[] ConvertBuildingNumbersListToByteArray(List<Int32> buildingNumbers, byte[] buildingMap)
		{
			foreach(var buildingNumber in buildingNumbers)
			{
				//assuming the building index starts at 1
				var index = buildingNumber - 1;
				// Building 10: index 9, byte 1, bit 1.
				buildingMap[index / 8] |= (byte)(1 << (index % 8));
			}
			return buildingMap;
		}
	}
}
