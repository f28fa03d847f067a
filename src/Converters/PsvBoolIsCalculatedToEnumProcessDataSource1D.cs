/*
 * Applies a boolean-to-label mapping to each element of the first argument's array: true becomes
 * "Calculated" and false becomes "Specified".
 */
using System.Linq;
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("1e5348d1-09ba-4461-a80e-96a69e999196")]
	internal class PsvBoolIsCalculatedToEnumProcessDataSource1D : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			var length = leftArgs[0].Values.Count();
			ArgumentArrayData result = new ArgumentArrayData(length);
			for (int i = 0; i < length; i++)
			{
				string returnValue = null;

				if (leftArgs[0].Values.ElementAt(i) != null)
				{
					if (leftArgs[0].Values.ElementAt(i).bVal.HasValue)
					{
						if (leftArgs[0].Values.ElementAt(i).bVal.GetValueOrDefault())
						{
							returnValue = "Calculated";
						}
						else
						{
							returnValue = "Specified";
						}
					}
				}
				// Null elements and unset booleans still get a slot, holding a string argument
				// with a null value, so the output length matches the input length.
				result.SetValue(i, new ArgumentStringData(returnValue));
			}

			return new IArgumentData[] { result };
		}
	}
}
