using System;
using System.Runtime.InteropServices;

using BelneLia.Adb.Interfaces;

using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// Given an array of an attribute where in the attribute contains the
    /// feed stages (NS), find the radfracs
    /// 
    /// A stream variable nested inside another (e.g. Doc#{Stream[]}.tc#{Stream[]}.NS) 
    /// only has one index.
    /// </summary>
    [Guid("c4bf3162-394f-48c4-b50b-db8371acae65")]
    internal class FindRadFracFeedStage : ConverterBase
    {
        #region Public Methods

        /// <summary>
        /// Convert the data.
        /// </summary>
        /// <param name="leftArgs">
        /// First left value is F.
        /// </param>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            IArgumentData[] returnValues = new IArgumentData[1];

            var length = leftArgs[0].Length;

            // The output has the same length and order as the input. Ids are not copied.
            var output = new ArgumentArrayData(length);

            for (int i = 0; i < length; i++)
            {
                // We can't have a null value because it treats it as a wildcard
                // and try to find variables that contain the full matching name
                var data = new ArgumentIntData(leftArgs[0].ValueAt(i).iVal);
                // An entry whose integer value is missing is still wrapped as integer data rather
                // than leaving the slot null.
                output.SetValue(i, data);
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

            return new IArgumentData[1];
        }
        #endregion
    }
}
