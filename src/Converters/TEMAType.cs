using System;
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter that joins the head, shell and rear head types into a TEMA type string.
    /// </summary>
    [System.Runtime.InteropServices.Guid("44fd5d9a-b53f-47ec-9ff1-9174bab97d31")]
    // ReSharper disable once CheckNamespace
    class TEMAType : ConverterBase
    {

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            var iReturn = new IArgumentData[1];
            // All three arguments must be non-null. A null sVal adds nothing to the string, so
            // "B", null and "M" give "BM".
            string TemaType = leftArgs[0].sVal + leftArgs[1].sVal + leftArgs[2].sVal;
            iReturn[0] = new ArgumentStringData(TemaType);
            return iReturn;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            // This returns a null array itself, while other converters return an array with one
            // null slot.
            return null;
        }
    }   // class TEMAType
}
