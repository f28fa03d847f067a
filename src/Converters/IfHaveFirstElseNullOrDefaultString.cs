/*
 * Returns a one-element array that holds the first argument unchanged when its scalar value is
 * non-null. Otherwise it holds a string or-default argument built from a null value and an empty
 * string.
 */
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsDataMap;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("56543643-416d-4f2f-a83c-45c985fccfb9")]
	internal class IfHaveFirstElseNullOrDefaultString : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			var result = new IArgumentData[1];
			var first = leftArgs[0];
			if (first.ScalarValue != null)
			{
				result[0] = first;
			}
			else
			{
				result[0] = new ArgumentStringDataOrDefault(null, "");
			}

			return result;
		}
	}
}
