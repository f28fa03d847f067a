/*
 * Formats one real value as a whole-number string, falling back to an empty-string default when
 * the argument or its value is missing.
 */
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;
using System.Collections.Generic;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to take a number and turn it into an int string.
    /// </summary>
    [System.Runtime.InteropServices.Guid("66d4ef90-df6f-4870-9df6-b3cdf6445e96")]
    class PsvDoubleToIntString : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            double tempValue = double.NaN;
            string temp = null;
            if (leftArgs[0] != null)
            {
                tempValue = leftArgs[0].rVal.GetValueOrDefault(double.NaN);
            }
            if (!double.IsNaN(tempValue))
            {
                // Math.Round without a mode rounds halves to the even integer before the int cast,
                // so 2.5 gives "2" and 3.5 gives "4".
                temp = ((int)Math.Round(tempValue, 0)).ToString();
            }

            return new IArgumentData[] { new ArgumentStringDataOrDefault( temp, "" ) };
        }
    }   // class PsvDoubleToIntString
}
