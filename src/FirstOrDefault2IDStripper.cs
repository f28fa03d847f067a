using System;
using System.Linq;
using System.Runtime.InteropServices;

using BelneLia.Adb.Interfaces;

using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// Conversion from <StripID> to <FirstOrDefault2ID> (defined in csl_engine.xml)
    /// 
    /// The "Id" for the conversion parameter is "Side Stripper ID", where "ID" is the
    /// id retrieved from the existing data.
    /// 
    /// The conversion function changes from this format
    /// 
    /// [Doc#{$App.Doc}.SS#{$App.Doc}.WUOP2CUT=204.0396983614419] 
    /// The name is WUOP2CUT
    /// The type is BelneLia.Adb.Interfaces.ArgumentData
    /// The length is 1
    ///   single _Id = nap_250_350 
    ///   The type is BelneLia.Adb.Interfaces.ArgumentData
    ///   The length is 1
    ///     The value is not an array!
    ///     double = 204.0396983614419
    ///     string = 204.0396983614423
    ///     integer = 204
    /// 
    /// to this format:
    ///        
    /// [Doc#{$App.Doc}.SS#{$App.Doc}.WUOP2CUT[Side Stripper nap_250_350]=204.0396983614419] 
    /// The name is WUOP2CUT
    /// The type is BelneLia.Adb.Interfaces.ArgumentData
    /// The length is 1
    ///   single _Id = Side Stripper nap_250_350 
    ///   The type is BelneLia.Adb.Interfaces.ArgumentData
    ///   The length is 1
    ///     single _Id = nap_250_350 
    ///     The type is BelneLia.Adb.Interfaces.ArgumentData
    ///     The length is 1
    ///       The value is not an array!
    ///       double = 204.0396983614419
    ///       string = 204.0396983614423
    ///       integer = 204
    /// </summary>
    [Guid("c8511bf8-860d-4718-aee8-6b0e67b29c28")]
    internal class FirstOrDefault2IDStripper : ConverterBase
    {
        #region Private and Internal Methods and Variables

        #region Private and Internal Variables

        /// <summary>
        /// Constant defining name of new Id name
        /// </summary>
        private const string STRIPPERNAME = "Side Stripper ";
        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Convert the data.
        /// </summary>
        /// <param name="leftArgs">
        /// First left value is an array of array of ArgumentRealData to add "Side Stripper" to Id
        /// </param>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            IArgumentData[] returnValues = new IArgumentData[1];

            // Outer ids gain the prefix, and each inner value is wrapped in a one-element array
            // under its own id. For example, "nap_250_350" becomes "Side Stripper nap_250_350".
            var length = leftArgs[0].Length;

            var output = new ArgumentArrayData(length);

            for (int i = 0; i < length; i++)
            {
                output.SetId(i, STRIPPERNAME + leftArgs[0].IdAt(i));

                var leftArg = leftArgs[0].ValueAt(i);

                var leftArgNumArgs = leftArg.Length;

                var output2 = new ArgumentArrayData(leftArgNumArgs);

                for (int j=0; j<leftArgNumArgs; j++)
                {
                    output2.SetId(j, leftArg.IdAt(j));
                    // The extra wrapper gives each inner id a one-element array, the nesting that
                    // ConvertBack unwraps with ValueAt(0).
                    var output3 = new ArgumentArrayData(1);
                    output3.SetValue(0, leftArg.ValueAt(j));
                    output2.SetValue(j, output3);
                }

                output.SetValue(i, output2);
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

            IArgumentData[] returnValues = new IArgumentData[1];

            var length = rightArgs[0].Length;

            var output = new ArgumentArrayData(length);

            for (int i = 0; i < length; i++)
            {
                // Removes the first 14 characters, the prefix length, without checking that they
                // are the prefix. An id shorter than 14 characters throws
                // ArgumentOutOfRangeException.
                output.SetId(i, rightArgs[0].IdAt(i).Substring(STRIPPERNAME.Length));

                var rightArg = rightArgs[0].ValueAt(i);

                var rightArgNumArgs = rightArg.Length;

                var output2 = new ArgumentArrayData(rightArgNumArgs);

                for (int j = 0; j < rightArgNumArgs; j++)
                {
                    // The cast throws InvalidCastException if an element is not
                    // ArgumentNonScalarData.
                    output2.SetId(j, ((ArgumentNonScalarData)rightArg).IdAt(j));
                    // Only entry 0 of each wrapper is kept, so any further entries are discarded.
                    output2.SetValue(j, rightArg.ValueAt(j).ValueAt(0));
                }

                output.SetValue(i, output2);
            }

            returnValues[0] = output;

            return returnValues;
        }
        #endregion
    }
}
