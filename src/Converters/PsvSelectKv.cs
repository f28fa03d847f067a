using System;
using System.Collections.Generic;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using AdsDataMap;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to select a Kv value based on valve technology type.
    /// </summary>
    [System.Runtime.InteropServices.Guid("83AD72F4-8986-4C3B-9FE4-0BB368349909")]
    class PsvSelectKv : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            int discKvEnumVal = 0;
            double? temp = null;
            if (leftArgs[0] != null)
            {
                discKvEnumVal = leftArgs[0].iVal.GetValueOrDefault();
            }
            // Only enum values 1 and 8 select arg 1. Every other value, including a null or
            // missing enum read as 0, selects arg 2.
            if (discKvEnumVal == 1 || discKvEnumVal == 8)    //Coefficient is needed for a rupture disc
            {
                temp = leftArgs[1]?.rVal;
            }
            else
            {
                temp = leftArgs[2]?.rVal;
            }
            // Unlike PsvSelectC0 there is no string default here, so a missing value stays a null
            // real.
            return new IArgumentData[] {new ArgumentRealData(temp) };
        }
    }   // class PsvSelectKv
}
