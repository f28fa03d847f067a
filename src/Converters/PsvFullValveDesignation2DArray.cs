/*
 * Builds a nested array of valve designation strings from three nested arrays that share one
 * shape: in-flange sizes in metres, orifice enumeration values and out-flange sizes in metres. For
 * every inner position, the three values are read at the same i and j and passed to
 * PsvValveDesignationHelpers.GetFullDesignation, and its string is stored at that position. The
 * shape of leftArgs[0] drives both loops, so leftArgs[1] and leftArgs[2] must have at least as
 * many outer and inner elements.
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
    /// Converter to pull out the full designation of a valve.
    /// </summary>
    [System.Runtime.InteropServices.Guid("e2fbea66-b1d3-4517-8128-5c089d290599")]
    class PsvFullValveDesignation2DArray : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // forming an array of arrays
            int imaxSize = leftArgs[0].Values.Count();
            ArgumentArrayData largOut = new ArgumentArrayData(imaxSize);
            for (int i = 0; i < imaxSize; i++)
            {
                IArgumentData iInFlangeArgData = leftArgs[0].ValueAt(i);
                IArgumentData iOrificeArgData = leftArgs[1].ValueAt(i);
                IArgumentData iOutFlangeArgData = leftArgs[2].ValueAt(i);

                //
                // We have an array nested in another array
                //
                int ljMaxSize = iInFlangeArgData.Values.Count();
                // The inner length comes from the in-flange sub-array only.
                ArgumentArrayData lsubOut = new ArgumentArrayData(ljMaxSize);

                for (int j = 0; j < ljMaxSize; j++)
                {
                    // CAUTION! Do not translate the string in this method as 
                    // it would cause fails in case of other language
                    string temp = null;
                    double inFlangeMeters = double.NaN;
                    double outFlangeMeters = double.NaN;
                    // These sentinels are what the helper treats as missing. NaN flanges become
                    // empty text and -1 matches no orifice case, so when all three values are
                    // missing the result is " * ".
                    int orifice = -1;

                    IArgumentData iInFlangeValue = iInFlangeArgData.ValueAt(j);
                    if (iInFlangeValue != null)
                    {
                        inFlangeMeters = iInFlangeValue.rVal.GetValueOrDefault(double.NaN);
                    }

                    IArgumentData iOrificeValue = iOrificeArgData.ValueAt(j);
                    if (iOrificeValue != null)
                    {
                        orifice = iOrificeValue.iVal.GetValueOrDefault(-1);
                    }

                    IArgumentData iOutFlangeValue = iOutFlangeArgData.ValueAt(j);
                    if (iOutFlangeValue != null)
                    {
                        outFlangeMeters = iOutFlangeValue.rVal.GetValueOrDefault(double.NaN);
                    }

                    // For example, an in-flange of 0.0254 m, orifice 3 and an out-flange of 0.0508
                    // m give "1 G 2".
                    temp = PsvValveDesignationHelpers.GetFullDesignation(inFlangeMeters, orifice, outFlangeMeters);

                    lsubOut.SetValue(j, new ArgumentStringDataOrDefault( temp, string.Empty));

                }
                largOut.SetValue(i, lsubOut);
            }

            return new IArgumentData[] { largOut };
        }
    }   // class PsvFullValveDesignation2DArray
}
