/*
 * Derives a reboiler type label from two real arguments. When the second holds a nonzero real, a
 * real in the first gives "Thermosiphon" and its absence gives "Kettle". Otherwise, the single
 * output entry is null. ConvertBack returns a one-entry array whose entry is null.
 */
using System;
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter that converts reboiler values to a reboiler type string.
    /// </summary>
    [System.Runtime.InteropServices.Guid("30c91135-9ea5-4612-b420-0ca1ffdd419f")]
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once CheckNamespace
    class ReboilerTypeValuetoString : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            var iReturn = new IArgumentData[1];
            iReturn[0] = null;
            IArgumentData iValueArray = leftArgs[0];
            IArgumentData iValueBoolean = leftArgs[1];
            // These are lifted nullable comparisons: a null rVal fails the first test and 0.0
            // fails the second, and both lead to the null result. leftArgs[1] itself must not be
            // null, since it is dereferenced here without a check.
            if (iValueBoolean.rVal != null && iValueBoolean.rVal != 0)
            {
                if (iValueArray.rVal != null)
                {
                    iReturn[0] = new ArgumentStringData("Thermosiphon");
                    return iReturn;
                }

                iReturn[0] = new ArgumentStringData("Kettle");
                return iReturn;
            }

            iReturn[0] = null;
            return iReturn;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            return new IArgumentData[1];
        }
    }   // class ReboilerTypeValuetoString
}
