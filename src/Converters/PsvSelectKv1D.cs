/*
 * Selects a Kv value per element from three parallel lists, with the count taken from leftArgs[0].
 * The enumeration in leftArgs[0] decides whether the real at the same index comes from leftArgs[1]
 * or from leftArgs[2]. Each pick is wrapped in ArgumentRealData, even when it is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using AdsDataMap;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to select a Kv value based on valve technology type.
    /// </summary>
    [System.Runtime.InteropServices.Guid("524BA5FB-53C2-4F82-96EC-EB5B7D7AD467")]
    class PsvSelectKv1D : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            //
            // We have three lists
            //
            int lmaxSize = leftArgs[0].Values.Count();
            ArgumentArrayData largOut = new ArgumentArrayData(lmaxSize);
            //
            for (int i = 0; i < lmaxSize; i++)
            {
                int discKvEnumVal = 0;
                double? temp = null;
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    // A null element or an unset integer reads as 0, which takes the leftArgs[2]
                    // branch.
                    discKvEnumVal = leftArgs[0].Values.ElementAt(i).iVal.GetValueOrDefault();
                }
                if (discKvEnumVal == 1 || discKvEnumVal == 8)    //Coefficient is needed for a rupture disc
                {
                    // The null-conditional operator leaves temp null when the chosen list holds a
                    // null element at this index.
                    temp = leftArgs[1].Values.ElementAt(i)?.rVal;
                }
                else
                {
                    temp = leftArgs[2].Values.ElementAt(i)?.rVal;
                }


                largOut.SetValue(i, new ArgumentRealData(temp));
            }

            return new IArgumentData[] { largOut };
        }
    }   // class PsvSelectKv1D
}
