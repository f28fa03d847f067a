using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using BelneLia.Adb.Interfaces;

using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// Reformat input values to replace all names that correspond to the stream names of
    /// defined pumparounds with the pumparound name.
    /// </summary>
    [Guid("59c47f44-b810-432e-a9e2-6cc7bdebf7c6")]
    internal class ExtractPumparoundUtility : ConverterBase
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
        /// First left value will hold numbered ids (no name conversion). The value for those 
        /// ids will hold an ArgumentArrayData
        /// Second left value will hold named ids (no numbering). The value for those 
        /// ids will hold an ArgumentArrayData
        /// Third left value will hold the value of the ExtractPumparoundAsStream csl option.
        /// 
        /// There should be only one argument in each group (single ids now that we support
        /// more dynamic ids in the facade, but leaving the default array index anyway).
        /// </param>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            IArgumentData[] returnValues = new IArgumentData[1];

            // Pumparound ids come from the first argument. When there are none, the single output
            // slot stays null, and every early return below does the same.
            if ((leftArgs[0] == null) || (leftArgs[0].Values == null) ||
                leftArgs[0].Values.Count() <= 0)
            {
                // No pumparounds (could still be streams)
                // Just return an empty array
                return returnValues;
            }

            if ((leftArgs[1] == null) || (leftArgs[1].Values == null) ||
                (leftArgs[1].Values.Count() <= 0))
            {
                // No streams (maybe pumparounds defined, no stream names, not sure how that
                // could happen, but in any case
                // Just return an empty array
                return returnValues;
            }

            // A missing or empty option also gives the null slot. Any non-empty value other than
            // TRUE selects numeric output.
            if ((leftArgs[2] == null) || (string.IsNullOrEmpty(leftArgs[2].sVal)))
            {
                return returnValues;
            }

            // The loop bound comes from the second argument, but the loop indexes the first. The
            // check inside stops early when the first argument is shorter. For example, 5 named
            // ids and 3 numbered ids end the loop at i = 3.
            var count = leftArgs[1].Values.Count();
            var returnAsString = false;

            if (string.Equals(leftArgs[2].sVal, _TRUE, StringComparison.CurrentCultureIgnoreCase))
            {
                returnAsString = true;
            }

            Dictionary<string, Dictionary<string, double?>> pumparoundStreams = 
                new Dictionary<string, Dictionary<string, double?>>();

            // First, generate a list of all the pumparounds
            for (int i = 0; i < count; i++)
            {
                double? value;

                if (leftArgs[0].Values.Count() < i + 1)
                {
                    break;
                }

                var id = leftArgs[0].IdValueAt(i);

                if ((id != null) && (id.HasValue) && (id.Value.Value != null))
                {
                    Dictionary<string, double?> stream;

                    // A repeated pumparound key merges its streams into the same dictionary
                    // instead of replacing them.
                    if (pumparoundStreams.ContainsKey(id.Value.Key))
                    {
                        stream = pumparoundStreams[id.Value.Key];
                    }
                    else
                    {
                        stream = new Dictionary<string, double?>();
                        pumparoundStreams[id.Value.Key] = stream;
                    }

                    for (int j = 0; j < id.Value.Value.Values.Count(); j++)
                    {
                        var id2 = id.Value.Value.IdValueAt(j);

                        if ((id2 != null) && (id2.HasValue))
                        {
                            var data = id2.Value.Value;

                            // Only scalar entries with a non-null real value are kept. Add throws
                            // on a stream key already stored for this pumparound, including one
                            // contributed by an earlier repeat of the same pumparound key.
                            if ((data != null) && data.IsScalar)
                            {
                                value = data.rVal;

                                if (value != null)
                                {
                                    stream.Add(id2.Value.Key, data.rVal);
                                }
                            }
                        }
                    }
                }
            }

            if (pumparoundStreams.Count == 0)
            {
                return returnValues;
            }

            // Pumparounds left with no usable stream get no output slot, so the output array is
            // sized to those with at least one stream.
            List<string> pumparoundsToReplace = new List<string>();

            foreach (var key in pumparoundStreams.Keys)
            {
                if (pumparoundStreams[key].Count != 0)
                {
                    pumparoundsToReplace.Add(key);
                }
            }

            var returnArg = new ArgumentArrayData(pumparoundsToReplace.Count);

            count = 0;

            foreach (var key in pumparoundStreams.Keys)
            {
                if (pumparoundsToReplace.Contains(key))
                {
                    // When both "X" and "Pumparound X" are keys, the slot for "X" is labelled
                    // "Pumparound X". For example, keys "1" and "Pumparound 1" both produce the id
                    // "Pumparound 1".
                    if (!key.StartsWith("Pumparound") && pumparoundStreams.ContainsKey("Pumparound " + key))
                    {
                        returnArg.SetId(count, "Pumparound " + key);
                    }
                    else
                    {
                        returnArg.SetId(count, key);
                    }

                    if (pumparoundStreams[key].Count == 0)
                    {
                        returnArg.SetValue(count, null);
                        count += 1;
                    }
                    else
                    {
                        // Only one stream is written per pumparound. As a string it is the first
                        // stream's name. As a number it is the first non-null value, and since
                        // only non-null values are stored, that is the first entry.
                        foreach (var stream in pumparoundStreams[key])
                        {
                            if (returnAsString)
                            {
                                returnArg.SetValue(count, new ArgumentStringData(stream.Key));
                                break;
                            }
                            else
                            {
                                if (stream.Value != null)
                                {
                                    returnArg.SetValue(count, new ArgumentRealData(stream.Value));
                                    break;
                                }
                            }
                        }

                        // The slot index advances once per pumparound, so the slots match the
                        // entries in pumparoundsToReplace.
                        count += 1;
                    }
                }
            }

            returnValues[0] = returnArg;

            return returnValues;
        }

        /// <summary>
        /// Convert back the data.
        /// </summary>
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return null;
        }
        #endregion
    }
}
