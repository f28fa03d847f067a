/*
 * Maps a system design code integer to its display name: "Other", "ASME VIII", "PD 5500" or "ASME
 * I".
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("22acaed4-69d0-424a-b148-77993f733cda")]
	internal class PsvSystemDesignCodeToString : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			int systemDesignCodeMap = 0;
			string returnValue = null;
			if (leftArgs[0] != null)
			{
				if (leftArgs[0].iVal.HasValue)
				{
					systemDesignCodeMap = leftArgs[0].iVal.GetValueOrDefault();
					// The integer is cast straight to the enum, so a value outside the four listed
					// cases, a null argument or an unset integer yields a null label wrapped with
					// an empty-string default.
					switch ((ESystemDesignCode) systemDesignCodeMap)
					{
						case ESystemDesignCode.SD_OTHER:
							returnValue = "Other";
							break;
						case ESystemDesignCode.SD_ASME_VIII:
							returnValue = "ASME VIII";
							break;
						case ESystemDesignCode.SD_PD_5500:
							returnValue = "PD 5500";
							break;
						case ESystemDesignCode.SD_ASME_I:
							returnValue = "ASME I";
							break;
					}

				}
			}

			return new IArgumentData[] {new ArgumentStringDataOrDefault(returnValue, string.Empty)};
		}
	}
}
