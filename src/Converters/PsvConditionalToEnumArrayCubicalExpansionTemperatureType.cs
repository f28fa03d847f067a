/*
 * Walks two parallel arrays and labels each position with a temperature type. Only where the first
 * array's integer is 1 is the second array's integer mapped to "Operating", "Relief" or "Manual".
 */
using System.Linq;
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("26fb7707-b75b-4156-874e-cf10af6685d3")]
	internal class PsvConditionalToEnumArrayCubicalExpansionTemperatureType : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			var length = leftArgs[0].Values.Count();
			ArgumentArrayData result = new ArgumentArrayData(length);
			for (int i = 0; i < length; i++)
			{
				int temperatureTypeMap = 0;
				string returnValue = null;
				int sourceType = 0;

				if (leftArgs[0].Values.ElementAt(i) != null)
				{
					sourceType = leftArgs[0].Values.ElementAt(i).iVal.GetValueOrDefault();
				}

				// Any other source value, a null element or an unset integer leaves the label
				// null, and the second array is read only at positions that pass this test.
				if (sourceType == 1 && leftArgs[1].Values.ElementAt(i) != null)
				{
					if (leftArgs[1].Values.ElementAt(i).iVal.HasValue)
					{
						temperatureTypeMap = leftArgs[1].Values.ElementAt(i).iVal.GetValueOrDefault();
						// Integers matching none of the three enum cases also leave the label
						// null.
						switch ((ECETtemperatureType) temperatureTypeMap)
						{
							case ECETtemperatureType.CET_OPERATING:
								returnValue = "Operating";
								break;
							case ECETtemperatureType.CET_RELIEVING:
								returnValue = "Relief";
								break;
							case ECETtemperatureType.CET_MANUAL:
								returnValue = "Manual";
								break;
						}
					}
				}
				// Each slot gets an or-default string argument whose default here is null, so the
				// output length equals the first array's length.
				result.SetValue(i, new ArgumentStringDataOrDefault(returnValue, null));
			}

			return new IArgumentData[] { result};
		}
	}
}
