/*
 * Maps an enthalpy transport model integer in the second argument to a disengagement regime label,
 * "Churn-Turbulent" or "Bubbly", but only when the first argument's integer is 1.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("8f2ee1ad-ad5f-4955-8a84-3350d19581f9")]
	internal class PsvConditionalToEnumDisengagementRegime : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			int disengagementRegimeMap = 0;
			string returnValue = null;
			if (leftArgs[0] != null && leftArgs[0].iVal.GetValueOrDefault() == 1 && leftArgs[1] != null)
			{
				if (leftArgs[1].iVal.HasValue)
				{
					disengagementRegimeMap = leftArgs[1].iVal.GetValueOrDefault();
					// Other enum values, like a failed gate or a null or unset second argument,
					// leave the label null, and the result wraps it with an empty-string default.
					switch ((EEnthalpyTransportModel) disengagementRegimeMap)
					{
						case EEnthalpyTransportModel.ETM_Turbulent:
							returnValue = "Churn-Turbulent";
							break;
						
						case EEnthalpyTransportModel.ETM_Bubbly:
							returnValue = "Bubbly";
							break;
					}

				}
			}

			return new IArgumentData[] {new ArgumentStringDataOrDefault(returnValue, string.Empty)};
		}
	}
}
