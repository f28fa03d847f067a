/*
 * Returns a one-element array that holds the first argument unchanged when its scalar value is
 * non-null. Otherwise it holds a real or-default argument built from a null double and an empty
 * string.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("c4691dfb-81bf-4ac8-8db7-9f73a7cbb755")]
	internal class IfHaveFirstElseNullOrDefaultReal : ConverterBase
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
				result[0] = new ArgumentRealDataOrDefault(default(double?), "");
			}

			return result;
		}
	}
}
