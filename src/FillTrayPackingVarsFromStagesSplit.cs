using System;
using System.Linq;
using System.Runtime.InteropServices;

using BelneLia.Adb.Interfaces;

using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// Fill in the tray spacing above and below each tray section from two tray spacing
    /// profiles.
    /// </summary>
    [Guid("46c624fb-d98f-4fdb-bcd5-8fc89a4605f2")]
    internal class FillTrayPackingVarsFromStagesSplit : ConverterBase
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
        /// Fifth left value is the tray spacing profile used above the trays.
        /// Sixth left value is the tray spacing profile used below the trays.
        /// </param>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // There are four outputs in the same order as the full-profile variant. All four are
            // null when no case is flagged TRUE.
            IArgumentData[] returnValues = new IArgumentData[4];

            var starts = leftArgs[0];
            var ends = leftArgs[1];
            var types = leftArgs[2];
            var strategic = leftArgs[3];
            var spacing = leftArgs[4];
            var spacingBelow = leftArgs[5];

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

            var spacingPaOutput = new ArgumentArrayData(length);
            var spacingPbOutput = new ArgumentArrayData(length);
            var spacingTaOutput = new ArgumentArrayData(length);
            var spacingTbOutput = new ArgumentArrayData(length);

            // This length bounds only the above profile. The below copies and the dummy branch
            // check spacingBelow.Length, so the two profiles may differ in length.
            var spacingLength = spacing.Length;

            for (int i = 0; i < length; i++)
            {
                int startValue;
                int endValue;

                // Converts 1-based tray numbers to 0-based. A missing start or end becomes -1 and
                // skips the section. A null type entry leaves all four slots unset.
                startValue = startData.ValueAt(i).iVal ?? 0;
                endValue = endData.ValueAt(i).iVal ?? 0;
                
                startValue -= 1;
                endValue -= 1;

                if ((startValue != -1) && (endValue != -1) &&
                    (typeData.ValueAt(i) != null))
                {
                    var isSpacingFull = false;

                    var intTypeData = typeData.ValueAt(i).iVal;

                    const int _TRAY_TYPE_DUMMY = -32767;

                    // Only a type equal to the dummy constant takes the single-value branch. A
                    // type with no integer value counts as non-dummy.
                    if (!intTypeData.HasValue ||
                        (intTypeData.Value != _TRAY_TYPE_DUMMY))
                    {
                        isSpacingFull = true;
                    }

                    var trayHeaderName = startData.IdAt(i);

                    if (isSpacingFull)
                    {
                        var tempOutputPa = new ArgumentArrayData(endValue - startValue + 1);
                        var tempOutputPb = new ArgumentArrayData(endValue - startValue + 1);
                        int k;

                        // Above spacing comes from the fifth argument at start to end. Below
                        // spacing comes from the sixth at start+1 to end+1. Slots beyond either
                        // profile stay unset.
                        for (k = 0; (k < endValue - startValue + 1) && ((startValue + k) < spacingLength); k++)
                        {
                            tempOutputPa.SetValue(k, spacing.ValueAt(startValue + k));
                        }

                        for (k = 0;
                             (k < endValue - startValue + 1) && ((startValue + k + 1) < spacingBelow.Length);
                             k++)
                        {
                            tempOutputPb.SetValue(k, spacingBelow.ValueAt(startValue + k + 1));
                        }

                        spacingPaOutput.SetIdAndValue(i, trayHeaderName, tempOutputPa);
                        spacingPbOutput.SetIdAndValue(i, trayHeaderName, tempOutputPb);
                    }
                    else
                    {
                        // At this point it's a not a true full profile, with variable trays
                        // but a full profile with constant trays

                        // Nor is it a partial profile with variable trays, and constant tray information

                        var spacingPa = startValue == 0 ? null : spacing.ValueAt(startValue - 1);
                        // Above is read one tray before the start, from the above profile. Below
                        // is read one tray after the end, from the below profile. Either is null
                        // at its profile's edge.
                        var spacingPb = endValue >= spacingBelow.Length - 1 ? null : spacingBelow.ValueAt(endValue + 1);

                        // Each value is wrapped in a one-element array to match the nesting of the
                        // array outputs.
                        ArgumentArrayData spacingPaData = new ArgumentArrayData(1);
                        spacingPaData.SetValue(0, spacingPa);
                        spacingTaOutput.SetIdAndValue(i, trayHeaderName, spacingPaData);

                        ArgumentArrayData spacingPbData = new ArgumentArrayData(1);
                        spacingPbData.SetValue(0, spacingPb);
                        spacingTbOutput.SetIdAndValue(i, trayHeaderName, spacingPbData);
                    }
                }
            }

            returnValues[0] = spacingPaOutput;
            returnValues[1] = spacingPbOutput;
            returnValues[2] = spacingTaOutput;
            returnValues[3] = spacingTbOutput;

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
