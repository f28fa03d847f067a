using System;
using System.Linq;
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to get if the model is type of heating
    /// </summary>
    /// <remarks>
    /// Versions: 5.0.0: Initial version.
    /// </remarks>
    // ReSharper disable once CheckNamespace
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once InconsistentNaming
    [System.Runtime.InteropServices.Guid("dd6c246b-f7bf-4365-bce0-ff00395d0f9f")]
    public class GetVesselIsHeating : ConverterBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetVesselIsHeating"/> class.
        /// </summary>
        public GetVesselIsHeating()
        {
        }

        /// <summary>
        /// The convert.
        /// </summary>
        /// <param name="leftArgs">
        /// The left args.
        /// </param>
        /// <returns>
        /// The <see cref="IArgumentData[]"/>.
        /// </returns>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            // Returns true as soon as any non-null argument has iVal equal to 0. An argument with
            // no iVal never matches, because a null int? is not equal to 0.
            for (var counter = 0; counter < leftArgs.Count(); counter++)
            {
                if (leftArgs[counter] != null)
                {
                    if (leftArgs[counter].iVal == 0)
                    {
                        return new IArgumentData[] { new ArgumentLogicalData(true) };
                    }
                    }
            }

            // Also reached for an empty argument list, or when every argument is null, has no
            // value or is non-zero.
            return new IArgumentData[] { new ArgumentLogicalData(false) };
            
        }
    }
}
