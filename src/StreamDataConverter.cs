/*
 * Reads one property from an AdbPropertyHolder, and turns index arrays into named arrays.
 * StreamExtraProperties takes the holder from the first argument's scalar value, and
 * StreamArrayExtraProperties takes it from the first element of the first argument. Both read up
 * to three optional strings from the next arguments and return the property as a real value.
 * StreamIndextoStreamName pairs two arrays position by position, using the first for IDs and the
 * second for values. None of the ConvertBack methods returns data.
 */
using AdsDataMap;
using BelneLia.Adb.DataModel;
using BelneLia.Adb.Interfaces;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace BelneLia.Adb.DataModel
{
    [Guid("5a47ba56-049d-49eb-b509-11fdc847d142")]
    class StreamExtraProperties: ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightArgs = new IArgumentData[1];
            if (leftArgs[0] != null)
            {
                // When the scalar is not an AdbPropertyHolder, the as-cast yields null and
                // rightArgs[0] stays null.
                var extraProperties = leftArgs[0].ScalarValue as AdbPropertyHolder;
                if (extraProperties != null)
                {
                    var count = leftArgs.Count();
                    string bulkEnvelope = "";
                    string bulkPhase = "";
                    string bulkBasis = "";
                    // Arguments 1 to 3 are optional and read in order. An absent or null argument
                    // leaves its string empty, so passing only the holder queries with three empty
                    // strings.
                    if(count>1)
                    {
                        if(leftArgs[1]!=null)
                        {
                            bulkEnvelope = leftArgs[1].sVal;
                        }
                        if (count > 2)
                        {
                            if (leftArgs[2] != null)
                            {
                                bulkPhase = leftArgs[2].sVal;
                            }
                            if (count > 3)
                            {
                                if (leftArgs[3] != null)
                                {
                                    bulkBasis = leftArgs[3].sVal;
                                }
                            }
                        }
                    }
                    // The last two arguments here are always an empty string and 0.
                    var prop = extraProperties.GetPropertySP(bulkEnvelope,bulkPhase,bulkBasis,"",0);
                    // A result equal to 1E29 is passed on as a null real value; any other result
                    // is passed on as it is.
                    rightArgs[0] = new ArgumentRealData(prop == 1E29 ? null : prop);
                }
            }
            return rightArgs;
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return null;
        }
    }
    [Guid("5a962313-5f36-42bb-979f-eeed2c65885e")]
    class StreamArrayExtraProperties : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightArgs = new IArgumentData[1];
            IArgumentData stream = null;
            // Only element 0 is read; an empty array leaves stream null and the result slot null.
            if (leftArgs[0].Length >= 1)
            {
                stream = leftArgs[0].ValueAt(0);
            }

            if (stream != null)
            {
                var extraProperties = stream.ScalarValue as AdbPropertyHolder;
                if (extraProperties != null)
                {
                    var count = leftArgs.Count();
                    string bulkEnvelope = "";
                    string bulkPhase = "";
                    string bulkBasis = "";
                    if (count > 1)
                    {
                        if (leftArgs[1] != null)
                        {
                            bulkEnvelope = leftArgs[1].sVal;
                        }
                        if (count > 2)
                        {
                            if (leftArgs[2] != null)
                            {
                                bulkPhase = leftArgs[2].sVal;
                            }
                            if (count > 3)
                            {
                                if (leftArgs[3] != null)
                                {
                                    bulkBasis = leftArgs[3].sVal;
                                }
                            }
                        }
                    }
                    // Same lookup and 1E29 handling as in StreamExtraProperties.
                    var prop = extraProperties.GetPropertySP(bulkEnvelope, bulkPhase, bulkBasis, "", 0);
                    rightArgs[0] = new ArgumentRealData(prop == 1E29 ? null : prop);
                }
            }
            return rightArgs;
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return null;
        }
    }
    [Guid("e928bc7a-91a8-4062-afa4-16747b1ea665")]
    class StreamIndextoStreamName : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightArgs = new IArgumentData[1];
            // Extra elements of the longer array are dropped: lengths 3 and 2 give 2 entries.
            var count = Math.Min(leftArgs[0].Length,leftArgs[1].Length);
            ArgumentArrayData arr = new ArgumentArrayData(count);
            for(int itr=0;itr<count;itr++)
            {
                // The string value of the first argument's element becomes the ID of the second
                // argument's element at the same position.
                arr.SetId(itr, leftArgs[0].ValueAt(itr).sVal);
                arr.SetValue(itr, leftArgs[1].ValueAt(itr));
            }
            rightArgs[0] = arr;
            return rightArgs;
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return null;
        }
    }
}
