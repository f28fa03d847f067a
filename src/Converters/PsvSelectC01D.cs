using System;
using System.Collections.Generic;
using System.Linq;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using AdsDataMap;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to select a value based on valve technology type and a boolean flag as to whether 
    /// the input line should be used.
    /// </summary>
    [System.Runtime.InteropServices.Guid("a0e6d24a-9f21-48a6-9bf7-f089c08cf180")]
    class PsvSelectC01D : ConverterBase
    {
        /// <summary>
        /// Array form of PsvSelectC0: list 3 is the gate and is read as a boolean, not as an
        /// integer equal to 1.
        /// </summary>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            //
            // We have four lists
            //
            int lmaxSize = leftArgs[0].Values.Count();
            ArgumentArrayData largOut = new ArgumentArrayData(lmaxSize);
            //
            for (int i = 0; i < lmaxSize; i++)
            {
                int discK0EnumVal = 0;
                double? temp = null;
                bool first = false;
                // The length comes from list 0, so lists 1 to 3 must be at least as long or
                // ElementAt throws.
                if (leftArgs[3].Values.ElementAt(i) != null)
                {
                    first = leftArgs[3].Values.ElementAt(i).bVal.GetValueOrDefault();
                }

                if (first)
                {
                    if (leftArgs[0].Values.ElementAt(i) != null)
                    {
                        // A null or valueless enum counts as 0 and selects list 2.
                        discK0EnumVal = leftArgs[0].Values.ElementAt(i).iVal.GetValueOrDefault();
                    }
                    if (discK0EnumVal == 1) //Is it a safety valve 
                    {
                        temp = leftArgs[1].Values.ElementAt(i)?.rVal;

                    }
                    else
                    {
                        temp = leftArgs[2].Values.ElementAt(i)?.rVal;
                    }
                }
                // Every index is filled, with the "" default when the gate is false or the chosen
                // element is null.
                largOut.SetValue(i, new ArgumentRealDataOrDefault(temp, ""));
            }



            return new IArgumentData[] { largOut };
        }
    }   // class PsvSelectC01D
}
