using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("265e00da-ca6e-45df-bd43-e38a1e5487d8")]
	internal class LNGPassLiquidPhase : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);
			var result = new IArgumentData[1];
			int tupleCount = leftArgs[0].Length;
			ArgumentArrayData layers = new ArgumentArrayData(tupleCount);
			// One output value per tuple, taken from its third field; the output has as many slots
			// as there are tuples.
			for (int i = 0; i < tupleCount; i++)
			{
				// The 3rd index (=2) corresponds to L, the lateral coordinate = interface position
				var value = new ArgumentRealData(leftArgs[0].ValueAt(i).ValueAt(2).rVal);
				// A value equal to -32767 is not stored, so that slot stays unset.
				if (value.rVal != -32767)
				{
					layers.SetValue(i, value);
				}
			}

			result[0] = layers;
			return result;
		}

		public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
		{
			// Nothing is mapped back; the result is a one-slot array whose element is null.
			CheckDebug(rightArgs);

			// The converter is custom-made, we don't do anything special for the back conversion. 
			return new IArgumentData[1];
		}
	}
}
