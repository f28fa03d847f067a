/*
 * Four converters behave alike. Each Convert and ConvertBack passes its argument array to
 * CheckDebug and then returns what the ConverterBase method of the same name returns for it. They
 * differ only in the GUID given by their Guid attribute, so each type has its own Type.GUID while
 * sharing the same conversion.
 */
using System;
using System.Text;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    [Guid("3cb8b9ad-9036-4391-ac5f-4322036f9eeb")]
    class StandardScalarConnection : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            // No data is changed here; the result is exactly the base result, produced after
            // CheckDebug has seen the same array.
            return base.Convert(leftArgs);
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            return base.ConvertBack(rightArgs);
        }
    }
    [Guid("9e99b758-52c7-45c8-90e9-90626570598f")]
    class StandardArrayConnection : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            // Same forwarding as StandardScalarConnection, under a different GUID.
            return base.Convert(leftArgs);
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            return base.ConvertBack(rightArgs);
        }
    }
    [Guid("059fe2ae-a6d5-4d99-b5b8-7b223ed41b7d")]
    class Standard2DConnection : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            return base.Convert(leftArgs);
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            return base.ConvertBack(rightArgs);
        }
    }
    [Guid("74be82eb-5f95-4380-8ced-c0341ff12ce5")]
    class Standard3DConnection : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            return base.Convert(leftArgs);
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            return base.ConvertBack(rightArgs);
        }
    }
}
