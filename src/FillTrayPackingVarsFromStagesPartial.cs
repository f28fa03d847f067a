using System;
using System.Linq;
using System.Runtime.InteropServices;

using BelneLia.Adb.Interfaces;

using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// Fill in the tray spacing for each tray section without a tray type from the tray
    /// spacing profile.
    /// </summary>
    [Guid("bcc27cbf-4667-4728-a9df-fd5edeac7d99")]
    internal class FillTrayPackingVarsFromStagesPartial : ConverterBase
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
        /// First left value is start header/section starting tray.
        /// Second left value is the ending tray.
        /// Third left value is the tray type.
        /// Fourth left value holds the strategic shutdown flags.
        /// Fifth left value is the tray spacing profile.
        /// </param>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // There is a single output, which stays null when no case is flagged TRUE.
            IArgumentData[] returnValues = new IArgumentData[1];

            var starts = leftArgs[0];
            var ends = leftArgs[1];
            var types = leftArgs[2];
            var strategic = leftArgs[3];
            var spacing = leftArgs[4];

            var index = 0;

            // Uses the first case flagged TRUE, compared case-insensitively. That index picks the
            // start, end and type arrays.
            foreach (var strategicShutdown in strategic.Values)
            {
                if ((strategicShutdown != null) && strategicShutdown.IsScalar &&
                    string.Equals(strategicShutdown.sVal, _TRUE, StringComparison.CurrentCultureIgnoreCase))
                {
                    break;
                }

                index++;
            }
            if (index >= strategic.Length)
            {
                return returnValues;
            }

            var startData = starts.ValueAt(index);
            var endData = ends.ValueAt(index);
            var typeData = types.ValueAt(index);

            var length = startData.Length;

            var spacingOutput = new ArgumentArrayData(length);

            for (int i = 0; i < length; i++)
            {
                // Only sections whose type entry is null are filled; every other slot stays unset.
                if (typeData.ValueAt(i) == null)
                {
                    int startValue;
                    int endValue;

                    // Converts 1-based tray numbers to 0-based. A missing start or end becomes -1
                    // and skips the section.
                    startValue = startData.ValueAt(i).iVal ?? 0;
                    endValue = endData.ValueAt(i).iVal ?? 0;

                    startValue -= 1;
                    endValue -= 1;

                    if ((startValue != -1) && (endValue != -1))
                    {
                        var trayHeaderName = startData.IdAt(i);

                        // Only the entry at the start tray is used; the end tray only decides
                        // whether the section is skipped. For example, start 4 reads index 3.
                        var spacingValue = spacing.ValueAt(startValue).rVal;

                        ArgumentRealData spacingData = new ArgumentRealData(spacingValue);
                        spacingOutput.SetIdAndValue(i, trayHeaderName, spacingData);
                    }
                }
            }

            returnValues[0] = spacingOutput;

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
