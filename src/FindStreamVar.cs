using System;
using System.Runtime.InteropServices;

using BelneLia.Adb.Interfaces;

using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// FindStreamVar is not quiet NOOP.  However it does seem to be some sort of assert function.
    /// </summary>
    /// <remarks>
    /// From Engineering UI ESP tests:
    /// Cor(variable="Doc#{Stream[]}.CI1#{Stream[]}.NS", result=[1], reason=Variable not found) 
    /// Cor(group=Design_1, type=STREAM, project=38.0)
    /// 
    ///  [Doc#{Stream[]}.FL#{Stream[]=SCL}.NS=4] 
    /// 
    /// This was taken to mean FindStreamVar should preserve the value, but what is
    /// actually pulled out of the data is the first value in the array.
    /// </remarks>
    [Guid("c51573a2-7b95-4f0e-a0f9-132b0ff97a1a")]
    internal class FindStreamVar : ConverterBase
    {
        #region Public Methods

        /// <summary>
        /// Convert the data.
        /// </summary>
        /// <param name="leftArgs">
        /// First left value.
        /// </param>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            IArgumentData[] returnValues = new IArgumentData[1];

            var leftArg = leftArgs[0];

            // A null input leaves the single slot null.
            if (leftArg != null)
            {
                // Only the first element is returned; the remaining elements are dropped.
                returnValues[0] = leftArg.ValueAt(0);
            }

            return returnValues;
        }

        /// <summary>
        /// Convert back the data.
        /// </summary>
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);

            // Converting back returns null itself rather than an array.
            return null;
        }
        #endregion
    }
}
