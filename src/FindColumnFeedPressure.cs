using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using BelneLia.Adb.Interfaces;

using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// Given an array of pressure (P) and an array of feed stage (NS),
    /// return the P values corresponding to each unique element in
    /// NS.
    /// </summary>
    [Guid("b6e59497-66b9-497a-8d20-373f46be3089")]
    internal class FindColumnFeedPressure : ConverterBase
    {
        #region Public Methods

        /// <summary>
        /// Convert the data.
        /// </summary>
        /// <param name="leftArgs">
        /// First left value is pressure (P).
        /// Second left value is feed stages (NS).
        /// </param>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            IArgumentData[] returnValues = new IArgumentData[1];

            // Only the values are checked for null; the second argument itself is assumed present.
            if (leftArgs[1].Values == null)
            {
                // No stages. That's an error.
                return returnValues;
            }

            var length = leftArgs[1].Values.Count();

            // Get the unique list of stages from all the other
            // feeds. Actually, only the first stage from multi-stage
            // feeds: the others may not be very reliable now.

            List<int> stages = new List<int>();

            for (int i = 0; i < length; i++)
            {
                if (leftArgs[1].ValueAt(i) == null)
                {
                    continue;
                }

                if (!leftArgs[1].ValueAt(i).iVal.HasValue)
                {
                    continue;
                }

                var stage = leftArgs[1].ValueAt(i).iVal.Value;

                // Because 0 maps to 1, stages 0 and 1 collapse into one entry in the check below.
                if (stage == 0)
                {
                    // Feed streams are 0-based, everything else
                    // (columns, heat streams, etc) are 1-based
                    stage += 1;
                }

                // Keeps first-seen order and drops repeats. For example, stages [0, 3, 1, 3] give
                // [1, 3].
                if (!stages.Contains(stage))
                {
                    stages.Add(stage);
                }
            }

            length = stages.Count;

            var output = new ArgumentArrayData(length);

            for (int i = 0; i < length; i++)
            {
                int index = stages[i];
                // The id is the 1-based stage number as text, and the value is the pressure one
                // entry earlier. For example, stage 3 gives id "3" and P index 2.
                output.SetId(i, index.ToString());
                output.SetValue(i, leftArgs[0].ValueAt(index - 1));
            }

            returnValues[0] = output;

            return returnValues;
        }

        /// <summary>
        /// Convert back the data.
        /// </summary>
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);

            // Converting back returns one null slot.
            return new IArgumentData[1];
        }
        #endregion
    }
}
