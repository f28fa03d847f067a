/*
 * Applies the vessel model mapping element by element to two parallel lists. Where leftArgs[0]
 * element i is true, leftArgs[1] element i is turned into "Total Boiling", "Wall Boiling" or
 * "Custom". All other positions receive a null label with an empty-string default. The output
 * array always has the length of leftArgs[0], and leftArgs[1] is read at the same indexes, so it
 * must be at least that long.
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
    /// Converter to test if an input is true and then return an enumeration
    /// based on a second value.
    /// </summary>
    [System.Runtime.InteropServices.Guid("fdf41246-cce7-4b62-9f19-11f4ca8102f0")]
    class PsvConditionalToEnumVesselModelArray : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            //
            // We have two lists
            //
            int lmaxSize = leftArgs[0].Values.Count();
            ArgumentArrayData largOut = new ArgumentArrayData(lmaxSize);
            //
            for (int i = 0; i < lmaxSize; i++)
            {
                int vesselModelEnumVal = 0;
                string temp = null;

                bool first = false;
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    // A null element and an unset boolean both read as false, which skips the
                    // second list for that index.
                    first = leftArgs[0].Values.ElementAt(i).bVal.GetValueOrDefault();
                }

                if (first)
                {
                    if (leftArgs[1].Values.ElementAt(i) != null)
                    {
                        if (leftArgs[1].Values.ElementAt(i).iVal.HasValue)
                        {
                            // HasValue was checked just above, so a missing value can never be
                            // turned into 0 and mapped to "Total Boiling" here.
                            vesselModelEnumVal = leftArgs[1].Values.ElementAt(i).iVal.GetValueOrDefault();
                            switch (vesselModelEnumVal)
                            {
                                case 0:
                                    temp = "Total Boiling";
                                    break;
                                case 1:
                                    temp = "Wall Boiling";
                                    break;
                                case 2:
                                    temp = "Custom";
                                    break;
                            }
                        }
                    }
                }
                largOut.SetValue(i, new ArgumentStringDataOrDefault( temp, string.Empty));
            }


            return new IArgumentData[] { largOut };
        }
    }   // class PsvConditionalToEnumVesselModelArray
}
