/*
 * Maps a boolean to a process data source label: true gives "Calculated" and false gives
 * "Specified". A null argument or an unset boolean yields a string argument that holds null.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("19545c0b-5eae-45c6-9c22-77f5621dee61")]
	internal class PsvBoolIsCalculatedToEnumProcessDataSource : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			string returnValue = null;

			if (leftArgs[0] != null)
			{
				if (leftArgs[0].bVal.HasValue)
				{
					if (leftArgs[0].bVal.GetValueOrDefault())
					{
						returnValue = "Calculated";
					}
					else
					{
						returnValue = "Specified";
					}
				}
			}

			return new IArgumentData[] { new ArgumentStringData(returnValue) };
		}
	}
}
