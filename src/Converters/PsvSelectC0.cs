using System;
using System.Collections.Generic;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using AdsDataMap;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to select a value based on valve technology type and a boolean flag as to whether 
    /// the input line should be used.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9d6e056b-cef5-41f1-910c-af1893294fc3")]
    class PsvSelectC0 : ConverterBase
    {
        /// <summary>
        /// Takes four arguments: 0 is the enum, 1 is the value for enum 1, 2 is the value for any
        /// other enum, and 3 is the gate. Here the gate must have iVal exactly 1, unlike the
        /// boolean gate in PsvSelectC01D.
        /// </summary>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            int discK0EnumVal = 0;
            double? temp = null;
            if (leftArgs[3] != null)
            {
                if (leftArgs[3].iVal.GetValueOrDefault() == 1)  //Should the input line be used.
                {
                    if (leftArgs[0] != null)
                    {
                        // A null arg 0 or a missing iVal leaves 0, which selects arg 2.
                        discK0EnumVal = leftArgs[0].iVal.GetValueOrDefault();
                    }
                    if (discK0EnumVal == 1) //Is it a safety valve
                    {
                        temp = leftArgs[1]?.rVal;

                    }
                    else
                    {
                        temp = leftArgs[2]?.rVal;
                    }
                }
            }

            // When the gate fails, or the chosen argument is null, the result is the "" default.
            return new IArgumentData[] {new ArgumentRealDataOrDefault(temp, "") };
        }
    }   // class PsvSelectC0
}
