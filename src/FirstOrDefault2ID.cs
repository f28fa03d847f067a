using System;
using System.Linq;
using System.Runtime.InteropServices;

using BelneLia.Adb.Interfaces;

using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// Conversion from BZ to <FirstOrDefault2ID> (defined in csl_engine.xml)
    /// 
    /// The "Id" for the conversion parameter is the full match on the "BZ" name.
    /// 
    /// The conversion function changes from this format
    /// 
    /// [Doc#{$App.Doc}.BZ=77.5989139005372] 
    /// The name is BZ
    /// The type is BelneLia.Adb.Interfaces.ArgumentData
    /// The length is 1
    ///   The type is AdsDataMap.ArgumentRealData
    ///   The value is not an array!
    ///   double = 77.5989139005372
    ///   string = 77.598914
    ///   integer = 78
    ///       
    /// to this format:
    ///        
    /// [Doc#{$App.Doc}.BZ[SPYROIDS BZ]=77.5989139005372] 
    /// The name is BZ
    /// The type is BelneLia.Adb.Interfaces.ArgumentData
    /// The length is 1
    ///   single _Id = SPYROIDS BZ
    /// [118394, Diamondoids, SPYROIDS BZ, mol]
    ///   The type is BelneLia.Adb.Interfaces.ArgumentData
    ///   The length is 1
    ///     The value is not an array!
    ///     double = 77.5989139005372
    ///     string = 77.598914
    ///     integer = 78
    ///   The type is BelneLia.Adb.Interfaces.ArgumentData
    ///   The length is 21
    ///     single _Id = id 
    ///     39729 = 77.5989139005372
    ///         The type is AdsDataMap.ArgumentRealData
    ///         The value is not an array!
    ///         double = 77.5989139005372
    ///         string = 77.598914
    ///         integer = 78
    ///     39730 = 77.5989139005372
    ///         The type is AdsDataMap.ArgumentRealData
    ///         The value is not an array!
    ///         double = 77.5989139005372
    ///         string = 77.598914
    ///         integer = 78
    /// </summary>
    [Guid("25b7f813-d109-4ab9-a3a1-135202a6779f")]
    internal class FirstOrDefault2ID : ConverterBase
    {
        #region Public Methods

        /// <summary>
        /// Convert the data.
        /// </summary>
        /// <param name="leftArgs">
        /// First and only left value is an array of array of array of ArgumentRealData, and the 
        /// first arguemnt does not have an Id.
        /// </param>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            IArgumentData[] returnValues = new IArgumentData[1];

            // Convert adds one level of nesting by wrapping each inner value in a one-element
            // array under the same id. ConvertBack removes that level, so a round trip keeps ids
            // and values.
            var length = leftArgs[0].Length;

            var output = new ArgumentArrayData(length);

            for (int i = 0; i < length; i++)
            {
                // Outer ids are copied unchanged.
                output.SetId(i, leftArgs[0].IdAt(i));

                var leftArg = leftArgs[0].ValueAt(i);

                var leftArgNumArgs = leftArg.Length;

                var output2 = new ArgumentArrayData(leftArgNumArgs);

                for (int j=0; j<leftArgNumArgs; j++)
                {
                    output2.SetId(j, leftArg.IdAt(j));
                    // For example, 77.5989 at id 39729 becomes a one-element array holding 77.5989
                    // under id 39729.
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

            // Expects the shape that Convert produces: each outer element is non-scalar with ids,
            // and each inner value holds at least one entry.
            var length = rightArgs[0].Length;

            var output = new ArgumentArrayData(length);

            for (int i = 0; i < length; i++)
            {
                output.SetId(i, rightArgs[0].IdAt(i));

                var rightArg = rightArgs[0].ValueAt(i);

                var rightArgNumArgs = rightArg.Length;

                var output2 = new ArgumentArrayData(rightArgNumArgs);

                for (int j = 0; j < rightArgNumArgs; j++)
                {
                    // The cast throws InvalidCastException if an element is not
                    // ArgumentNonScalarData.
                    output2.SetId(j, ((ArgumentNonScalarData)rightArg).IdAt(j));
                    // Only entry 0 of each wrapper is kept, and any further entries are discarded.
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
