using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;
using System.Collections.Generic;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to pull out the full designation of a valve.
    /// </summary>
    [System.Runtime.InteropServices.Guid("31c992e6-59ab-4edd-9d0d-32982942704f")]
    class PsvFullValveDesignation : ConverterBase
    {
        /// <summary>
        /// Takes three arguments: the inlet flange in meters, the orifice enum and the outlet
        /// flange in meters. Missing values are passed on as NaN or -1 so the helper can render
        /// them.
        /// </summary>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // CAUTION! Do not translate the string in this method as 
            // it would cause fails in case of other language
            string temp = null;

            double inFlangeMeters = double.NaN;

            int orifice = -1;

            double outFlangeMeters = double.NaN;

            if (leftArgs[0] != null)
            {
                inFlangeMeters = leftArgs[0].rVal.GetValueOrDefault(double.NaN);
            }

            if (leftArgs[1] != null)
            {
                // -1 falls into the helper's default case and is printed as "*".
                orifice = leftArgs[1].iVal.GetValueOrDefault(-1);
            }

            if (leftArgs[2] != null)
            {
                outFlangeMeters = leftArgs[2].rVal.GetValueOrDefault(double.NaN);
            }

            temp = PsvValveDesignationHelpers.GetFullDesignation(inFlangeMeters, orifice, outFlangeMeters);

            // The helper only ever returns a concatenated string, never null, so no default is
            // needed here.
            return new IArgumentData[] { new ArgumentStringData(temp) };
        }
    }   // class PsvFullValveDesignation
}
