/*
 * Maps a head type integer in the second argument to "Ellipsoidal", "Hemispherical" or "Flat" when
 * the first argument's integer is 1.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("d250c3d4-ac18-4878-a04c-5060bb90ac7f")]
	internal class PsvConditionalToEnumHeadType : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			int headTypeMap = 0;
			string returnValue = null;
			// A null first argument, a value other than 1, a null or unset second argument, or an
			// unlisted head type all leave the label null, which is wrapped with an empty-string
			// default.
			if (leftArgs[0] != null && leftArgs[0].iVal.GetValueOrDefault() == 1 && leftArgs[1] != null)
			{
				if (leftArgs[1].iVal.HasValue)
				{
					headTypeMap = leftArgs[1].iVal.GetValueOrDefault();
					switch ((EHeadType) headTypeMap)
					{
						case EHeadType.HT_ELLIPSOIDAL:
							returnValue = "Ellipsoidal";
							break;
						case EHeadType.HT_HEMISPHERIC:
							returnValue = "Hemispherical";
							break;
						case EHeadType.HT_FLAT:
							returnValue = "Flat";
							break;
					}

				}
			}

			return new IArgumentData[] {new ArgumentStringDataOrDefault(returnValue, string.Empty)};
		}
	}
}
