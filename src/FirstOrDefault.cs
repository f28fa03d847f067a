/*
 * Three converters move data between a plain array, an array of one-element arrays, and a single
 * value. FirstOrDefaultConverter wraps each element of the first argument in its own one-element
 * array and unwraps it again. FirstOrDefaultScalarConverter takes the first element as a lone
 * value, and its ConvertBack puts a value back into a one-element array.
 * ToFirstOrDefaultScalarConverter does the same two steps in the opposite direction. Each method
 * reads only index 0 of the array it receives and returns a one-slot result.
 */
using System;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    [Guid("65a2a7b9-bdd8-4af5-b2d7-6fade0cd813b")]
    class FirstOrDefaultConverter : ConverterBase
    {
        /// <summary>
        /// The outer IDs are kept, so an input with IDs "a","b" and values 5,7 gives IDs "a","b"
        /// holding [5] and [7]; the inner arrays get no ID set.
        /// </summary>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightargs = new IArgumentData[1];
            var len = leftArgs[0].Length;
            ArgumentArrayData rightArg = new ArgumentArrayData(len);
            for (int i = 0; i < len; i++)
            {
                rightArg.SetId(i, leftArgs[0].IdAt(i));

                ArgumentArrayData subRightArg = new ArgumentArrayData(1);
                subRightArg.SetValue(0, leftArgs[0].ValueAt(i));
                rightArg.SetValue(i, subRightArg);
            }
            rightargs[0] = rightArg;
            return rightargs;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            IArgumentData[] leftArgs = new IArgumentData[1];
            var len = rightArgs[0].Length;
            ArgumentArrayData leftArg = new ArgumentArrayData(len);
            leftArgs[0] = leftArg;
            for (int i = 0; i < len; i++)
            {
                leftArg.SetId(i, rightArgs[0].IdAt(i));
                // Reads element 0 of each inner array, undoing Convert; each inner array is
                // expected to hold at least one element, as Convert produces.
                leftArg.SetValue(i, rightArgs[0].ValueAt(i).ValueAt(0));
            }
            return leftArgs;
        }  
    }
    [Guid("fea7decd-c39f-444e-ba8d-f28b165e2c96")]
    class FirstOrDefaultScalarConverter : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightargs = new IArgumentData[1];
            var len = leftArgs[0].Length;
            // An empty input leaves rightargs[0] null instead of raising, which is the default
            // case.
            if (len >= 1)
            {
                rightargs[0] = leftArgs[0].ValueAt(0);
            }
            return rightargs;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            IArgumentData[] leftArgs = new IArgumentData[1];
            ArgumentArrayData leftArg = new ArgumentArrayData(1);
            leftArgs[0] = leftArg;
            // The whole value becomes the sole element, so Convert on this result gives the same
            // value back.
            leftArg.SetValue(0,rightArgs[0]);
            return leftArgs;
        }
    }
    [Guid("7854486e-8c8d-4c6c-b7ca-ad96977b240c")]
    class ToFirstOrDefaultScalarConverter : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightargs = new IArgumentData[1];
            ArgumentArrayData rightArg = new ArgumentArrayData(1);
            rightargs[0] = rightArg;
            // leftArgs[0] itself becomes element 0: for [1,2] the result is a one-element array
            // whose element is [1,2].
            rightArg.SetValue(0, leftArgs[0]);
            return rightargs;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            IArgumentData[] leftArgs = new IArgumentData[1];
            var len = rightArgs[0].Length;
            // With no elements, leftArgs[0] stays null.
            if (len >= 1)
            {
                leftArgs[0] = rightArgs[0].ValueAt(0);
            }
            return leftArgs;
        }
    }
}
