/*
 * Collapses a fluid phase integer into a fluid state label: liquid, vapor and solid all become
 * "Single phase", and the hetero phase becomes "Homogeneous".
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("b89d27d4-d2a9-4277-a5ec-f54e4e8de8d2")]
	internal class PsvFluidPhaseToEFluidState : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			int fluidStateMapping = 0;
			string returnValue = null;
			if (leftArgs[0] != null)
			{
				if (leftArgs[0].iVal.HasValue)
				{
					fluidStateMapping = leftArgs[0].iVal.GetValueOrDefault();
					// A null argument, an unset integer or any other enum value leaves the label
					// null, which is wrapped with an empty-string default.
					switch ((FluidPhaseToEFluidState) fluidStateMapping)
					{
						case FluidPhaseToEFluidState.LIQUID:
						case FluidPhaseToEFluidState.VAPOR:
						case FluidPhaseToEFluidState.SOLID:
							returnValue = "Single phase";
							break;
						case FluidPhaseToEFluidState.HETERO:
							returnValue = "Homogeneous";
							break;
					}

				}
			}

			return new IArgumentData[] {new ArgumentStringDataOrDefault(returnValue, string.Empty)};
		}
	}
}
