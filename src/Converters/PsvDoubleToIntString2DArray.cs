/*
 * Applies the same whole-number formatting as PsvDoubleToIntString to every element of a nested
 * array, keeping the outer and inner shape of leftArgs[0]. Each inner array is sized from its own
 * Values, so inner lengths may differ. However, no outer element may be null, because its Values
 * is read without a check.
 */
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to take a nested array of numbers and turn each into an int string.
    /// </summary>
    [System.Runtime.InteropServices.Guid("fa96395a-a290-49dc-8033-126aca6fdb69")]
    class PsvDoubleToIntString2DArray : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // forming an array of arrays.
            int imaxSize = leftArgs[0].Values.Count();
            ArgumentArrayData largOut = new ArgumentArrayData(imaxSize);

            for (int i = 0; i < imaxSize; i++)
            {
                //
                // We have a ArgumentArrayData nested in another ArgumentArrayData
                //
                IArgumentData iArgData = leftArgs[0].Values.ElementAt(i);
                int ljMaxSize = iArgData.Values.Count();
                ArgumentArrayData lsubOut = new ArgumentArrayData(ljMaxSize);

                for (int j = 0; j < ljMaxSize; j++)
                {
                    double tempValue = double.NaN;
                    string temp = null;
                    if (iArgData.Values.ElementAt(j) != null)
                    {
                        // A null element or an unset real becomes NaN, which tells the step below
                        // to leave the string null.
                        tempValue = iArgData.Values.ElementAt(j).rVal.GetValueOrDefault(double.NaN);
                    }
                    if (!double.IsNaN(tempValue))
                    {
                        // For example, 12.7 rounds to 13 and becomes "13", while 0.5 rounds to
                        // even and gives "0".
                        temp = ((int)Math.Round(tempValue, 0)).ToString();
                    }

                    lsubOut.SetValue(j, new ArgumentStringDataOrDefault( temp, ""));
                }

                // Each finished inner array is stored at the same outer index it was read from.
                largOut.SetValue(i, lsubOut);
            }

            return new IArgumentData[] { largOut };
        }
    }   // class PsvDoubleToIntString2DArray
}
