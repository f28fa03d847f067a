/*
 * Converts each element of the first argument's array to a rupture direction label: true becomes
 * "Tube into Shell" and anything else becomes "Shell into Tube".
 */
using System.Linq;
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("7BC940C4-966A-4412-83B7-EE9F260CE0AA")]
	internal class PsvBoolToEnumTubeRuptureDirection1D : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			var length = leftArgs[0].Values.Count();
			ArgumentArrayData result = new ArgumentArrayData(length);

			for (int i = 0; i < length; i++)
			{
				bool fromTube = false;
				string returnValue = null;

				if (leftArgs[0].Values.ElementAt(i) != null)
				{
					// A null element or an unset boolean defaults to false, so every slot gets a
					// label and the output length matches the input.
					fromTube = leftArgs[0].Values.ElementAt(i).bVal ?? false;
				}

				if (fromTube)
					returnValue = "Tube into Shell";
				else
					returnValue = "Shell into Tube";

				result.SetValue(i, new ArgumentStringData(returnValue));
			}

			return new IArgumentData[] { result };
		}
	}
}
