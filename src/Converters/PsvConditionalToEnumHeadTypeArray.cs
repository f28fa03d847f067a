/*
 * Labels each position of two parallel arrays with a head type: where the first array's boolean is
 * true, the second array's integer maps to "Ellipsoidal", "Hemispherical" or "Flat".
 */
using System.Linq;
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("594b396a-ed8c-493c-8615-f32d492e94e0")]
	internal class PsvConditionalToEnumHeadTypeArray : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			var length = leftArgs[0].Values.Count();
			ArgumentArrayData result = new ArgumentArrayData(length);
			for (int i = 0; i < length; i++)
			{
				int headTypeMap = 0;
				string returnValue = null;
				bool isTwoSidedClosure = false;

				if (leftArgs[0].Values.ElementAt(i) != null)
				{
					// This array form gates on a boolean, not on an integer equal to 1. Null
					// elements and unset booleans count as false.
					isTwoSidedClosure = leftArgs[0].Values.ElementAt(i).bVal.GetValueOrDefault();
				}

				if (isTwoSidedClosure && leftArgs[1].Values.ElementAt(i) != null)
				{
					if (leftArgs[1].Values.ElementAt(i).iVal.HasValue)
					{
						headTypeMap = leftArgs[1].Values.ElementAt(i).iVal.GetValueOrDefault();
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
				// Every position gets an entry with an empty-string default, so the output length
				// equals the first array's length; the second array is read only where the flag is
				// true.
				result.SetValue(i, new ArgumentStringDataOrDefault(returnValue, string.Empty));
			}

			return new IArgumentData[] {result};
		}
	}
}
