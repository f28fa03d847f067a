using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;
using System.Collections.Generic;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to select a roughness based on connect to wall and whether the value is specified.
    /// </summary>
    [System.Runtime.InteropServices.Guid("f38a2f67-c214-41e7-8925-407cb743d4f6")]
    class PsvRoughness : ConverterBase
    {
        /// <summary>
        /// Arg 0 set to true wins and yields an empty real. Otherwise arg 1 is used if it holds a
        /// value. Failing both, arg 2 is returned as given, even if null.
        /// </summary>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            if (leftArgs[0] != null && leftArgs[0].bVal.GetValueOrDefault())
            {
                return new IArgumentData[] { new ArgumentRealDataOrDefault(null, "") };
            }
            else if (leftArgs[1] != null && leftArgs[1].rVal.HasValue)
            {
                // The input object itself is returned, not a new ArgumentRealData.
                return new IArgumentData[] { leftArgs[1] };
            }
            else
            {
                return new IArgumentData[] { leftArgs[2] };
            }
        }
    }   // class PsvRoughness
}
