/*
 * Maps a boolean to a rupture direction label. True gives "Tube into Shell", while false, an unset
 * value or a null argument all give "Shell into Tube", so a label is always produced.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("BEF60FF9-6AF3-4B60-A2C7-0B848663A5EF")]
	internal class PsvBoolToEnumTubeRuptureDirection : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			bool fromTube = false;
			string returnValue = null;

			if (leftArgs[0] != null)
			{
				fromTube = leftArgs[0].bVal ?? false;
			}

			if (fromTube)
				returnValue = "Tube into Shell";
			else
				returnValue = "Shell into Tube";

			return new IArgumentData[] { new ArgumentStringData(returnValue) };
		}
	}
}
