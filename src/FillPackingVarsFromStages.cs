using System;
using System.Linq;
using System.Runtime.InteropServices;

using BelneLia.Adb.Interfaces;

using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// Fill in the starting/ending temperature and pressure for each packed section from
    /// the temperature and pressure profile.
    /// </summary>
    [Guid("0f7a5f5a-04fe-46b4-a19b-be020f572348")]
    internal class FillPackingVarsFromStages : ConverterBase
    {
        #region Private Constants

        /// <summary>
        /// Value to represent True (could be a string or a number)
        /// </summary>
        private const string _TRUE = "TRUE";

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Convert the data.
        /// </summary>
        /// <param name="leftArgs">
        /// First left value is the section starting stages.
        /// Second left value is the section ending stages.
        /// Third left value is the stage type (packed, tray, etc...).
        /// Fourth left value holds the strategic shutdown flags.
        /// Fifth left value is the profile read at the starting stage.
        /// Sixth left value is the profile read at the ending stage.
        /// </param>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // There are two outputs, pressure then temperature. Both stay null when no case
            // carries the TRUE flag.
            IArgumentData[] returnValues = new IArgumentData[2];

            var start = leftArgs[0];
            var end = leftArgs[1];
            var type = leftArgs[2];
            var strategic = leftArgs[3];
            var p = leftArgs[4];
            var t = leftArgs[5];

            var index = 0;

            // Picks the first case whose flag is the scalar string TRUE, compared
            // case-insensitively. That index selects which case's start, end and type arrays are
            // used.
            foreach (var strategicShutdown in strategic.Values)
            {
                if ((strategicShutdown != null) && strategicShutdown.IsScalar &&
                    string.Equals(strategicShutdown.sVal, _TRUE, StringComparison.CurrentCultureIgnoreCase))
                {
                    break;
                }

                index++;
            }
            // Reaching the end of the flags without a match returns the two null outputs.
            if (index >= strategic.Length)
            {
                return returnValues;
            }

            var startData = start.ValueAt(index);
            var endData = end.ValueAt(index);
            var typeData = type.ValueAt(index);

            var length = startData.Length;

            var pOutput = new ArgumentArrayData(length);
            var tOutput = new ArgumentArrayData(length);

            for (int i = 0; i < length; i++)
            {
                int startValue;
                int endValue;
                int typeValue;

                // Stage numbers are 1-based. A missing start or end becomes 0, turns into -1 below
                // and skips the section. For example, start 3 and end 7 become profile indices 2
                // and 6.
                startValue = startData.ValueAt(i).iVal ?? 0;
                endValue = endData.ValueAt(i).iVal ?? 0;
                typeValue = typeData.ValueAt(i).iVal ?? -1;

                startValue -= 1;
                endValue -= 1;

                if ((startValue != -1) && (endValue != -1))
                {
                    var pHeaderName = startData.IdAt(i);

                    // Only type 2 sections are filled; other slots stay unset in both outputs.
                    // Pressure is read from the fifth argument at the start stage, temperature
                    // from the sixth at the end stage.
                    if (typeValue == 2)
                    {
                        // Packed elements need the pressure and temperature arrays filled from the
                        // temperature/pressures profile information

                        var pValue = p.ValueAt(startValue).rVal;
                        var tValue = t.ValueAt(endValue).rVal;

                        ArgumentRealData pData = new ArgumentRealData(pValue);
                        // Both outputs label slot i with the start header id.
                        pOutput.SetIdAndValue(i, pHeaderName, pData);

                        ArgumentRealData tData = new ArgumentRealData(tValue);
                        tOutput.SetIdAndValue(i, pHeaderName, tData);
                    }
                }
            }

            returnValues[0] = pOutput;
            returnValues[1] = tOutput;

            return returnValues;
        }

        /// <summary>
        /// Convert back the data.
        /// </summary>
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);

            return null;
        }
        #endregion
    }
}
