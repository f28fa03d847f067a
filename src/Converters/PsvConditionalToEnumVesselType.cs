/*
 * Maps a vessel type integer in the second argument to one of four labels, "Horizontal",
 * "Vertical_BotHead", "Vertical_NoBotHead" or "Sphere", but only when the first argument's integer
 * is 1.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("a7a9b91d-2ad2-4224-a0de-e93045a89201")]
	internal class PsvConditionalToEnumVesselType : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			int vesselTypeMap = 0;
			string returnValue = null;
			// A null first argument counts as not 1. A failed test, a null or unset second value,
			// or an unlisted type leaves the label null, which is returned with an empty-string
			// default.
			if (leftArgs[0] != null && leftArgs[0].iVal.GetValueOrDefault() == 1 && leftArgs[1] != null)
			{
				if (leftArgs[1].iVal.HasValue)
				{
					vesselTypeMap = leftArgs[1].iVal.GetValueOrDefault();
					switch ((EVesselType) vesselTypeMap)
					{
						case EVesselType.VT_HORIZONTAL:
							returnValue = "Horizontal";
							break;
						case EVesselType.VT_VERTICAL_BOT_HEAD:
							returnValue = "Vertical_BotHead";
							break;
						case EVesselType.VT_VERTICAL_NO_BOT_HEAD:
							returnValue = "Vertical_NoBotHead";
							break;
						case EVesselType.VT_SPHERE:
							returnValue = "Sphere";
							break;
					}

				}
			}

			return new IArgumentData[] {new ArgumentStringDataOrDefault(returnValue, string.Empty)};
		}
	}
}
