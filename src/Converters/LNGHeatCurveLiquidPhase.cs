/*
 * Reduces a nested layer-by-stream input to one real value per stream and keeps the layer
 * structure in the output. Back conversion returns a one-slot array whose element is null.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("517f1a5e-9a01-4243-835d-ec220de1e486")]
	internal class LNGHeatCurveLiquidPhase : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);
			var result = new IArgumentData[1];
			int layersCount = leftArgs[0].Length;
			ArgumentArrayData layers = new ArgumentArrayData(layersCount);
			for (int layerIndex = 0; layerIndex < layersCount; layerIndex++)
			{
				// Each layer's inner array sets its own stream count, so layers may differ in
				// size.
				int streamCount = leftArgs[0].ValueAt(layerIndex).Length;
				ArgumentArrayData valuesByLayer = new ArgumentArrayData(streamCount);
				for (int streamIndex = 0; streamIndex < streamCount; streamIndex++)
				{
					// The 4th index (=3) corresponds to Q, the heat flux
					var value = new ArgumentRealData(leftArgs[0].ValueAt(layerIndex).ValueAt(streamIndex).ValueAt(3).rVal);
					// Values equal to -32767 are not stored, which leaves that stream's slot unset
					// in the layer array.
					if (value.rVal != -32767)
					{
						valuesByLayer.SetValue(streamIndex, value);
					}
				}

				layers.SetValue(layerIndex, valuesByLayer);
			}

			result[0] = layers;
			return result;
		}

		public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
		{
			CheckDebug(rightArgs);

			// The converter is custom-made, we don't do anything special for the back conversion. 
			return new IArgumentData[1];
		}
	}
}
