/*
 * Converts a percentage to a fraction by dividing its real value by 100, so 25 becomes 0.25. A
 * null argument or a missing real value yields a single null result. Back conversion returns null.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("00e9a5a9-34ad-4686-91e9-e7fe8ec465b1")]
	internal class Percentage2FractionConverter : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);
			var result = new IArgumentData[1];
			result[0] = null;

			var percentage = leftArgs[0];
			if (percentage != null && percentage.rVal.HasValue)
			{
				result[0] = new ArgumentRealData(percentage.rVal.Value / 100);
			}

			return result;
		}

		public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
		{
			// The converter is custom-made, we don't do anything special for the back conversion. 
			return null;
		}
	}
}
