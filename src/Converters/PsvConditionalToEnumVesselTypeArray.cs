/*
 * Labels each position of two parallel arrays with a vessel type: where the first array's boolean
 * is true, the second array's integer maps to "Horizontal", "Vertical_BotHead",
 * "Vertical_NoBotHead" or "Sphere".
 */
using System.Linq;
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("ce53233a-67f0-4603-b8e9-e871ef5ac249")]
	internal class PsvConditionalToEnumVesselTypeArray : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			var length = leftArgs[0].Values.Count();
			ArgumentArrayData result = new ArgumentArrayData(length);
			for (int i = 0; i < length; i++)
			{
				int vesselTypeMap = 0;
				string returnValue = null;
				bool isTwoSidedClosure = false;

				if (leftArgs[0].Values.ElementAt(i) != null)
				{
					// Null elements and unset booleans count as false. The gate here is a boolean
					// rather than an integer equal to 1.
					isTwoSidedClosure = leftArgs[0].Values.ElementAt(i).bVal.GetValueOrDefault();
				}

				if (isTwoSidedClosure && leftArgs[1].Values.ElementAt(i) != null)
				{
					if (leftArgs[1].Values.ElementAt(i).iVal.HasValue)
					{
						vesselTypeMap = leftArgs[1].Values.ElementAt(i).iVal.GetValueOrDefault();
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

				// Positions that fail the gate or hold an unlisted type still receive an entry
				// with a null value and an empty-string default, which keeps the output aligned
				// with the input. The second array is read only where the flag is true.
				result.SetValue(i, new ArgumentStringDataOrDefault(returnValue, string.Empty));
			}

			return new IArgumentData[] {result};
		}
	}
}
