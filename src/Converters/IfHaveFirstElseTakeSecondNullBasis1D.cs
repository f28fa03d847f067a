/*
 * Merges two parallel arrays element by element: position i takes the first array's element when
 * its real value is a number, and the second array's element otherwise.
 */
using System.Linq;
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("41f77a3b-6e1b-47eb-8bda-f248b3a4c9d7")]
	internal class IfHaveFirstElseTakeSecondNullBasis1D : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);
			var length = leftArgs[0].Values.Count();
			ArgumentArrayData result = new ArgumentArrayData(length);

			for (int i = 0; i < length; i++)
			{
				// A null element or a null real value falls back to NaN, so both cases pick the
				// second array's element at the same position.
				if (!double.IsNaN(leftArgs[0].Values.ElementAt(i)?.rVal ?? double.NaN))
				{
					result.SetValue(i, leftArgs[0].Values.ElementAt(i));
				}
				else
				{
					result.SetValue(i, leftArgs[1].Values.ElementAt(i));
				}
			}

			return new IArgumentData[] { result };
		}
	}
}
