/*
 * Maps a temperature type integer in the second argument to "Operating", "Relief" or "Manual", but
 * only when the first argument's integer is 1.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("fa047fe1-1a2b-444d-9b25-828f31860816")]
	internal class PsvConditionalToEnumCubicalExpansionTemperatureType : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			int temperatureTypeMap = 0;
			string returnValue = null;
			// A null first argument counts as not 1. A null second argument, an unset integer or
			// an unlisted enum value leaves the label null, which is returned in an or-default
			// string argument with an empty default.
			if (leftArgs[0] != null && leftArgs[0].iVal.GetValueOrDefault() == 1 && leftArgs[1] != null)
			{
				if (leftArgs[1].iVal.HasValue)
				{
					temperatureTypeMap = leftArgs[1].iVal.GetValueOrDefault();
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

			return new IArgumentData[] {new ArgumentStringDataOrDefault(returnValue, string.Empty)};
		}
	}
}
