/*
 * TotalMolarHoldup adds up the real values that share an ID across two keyed arrays.
 * TwoD_Bravilio_Phase_Converter splits a nested array into four arrays by inner key. Both
 * ConvertBack methods run CheckDebug and return a one-slot array whose slot is null.
 */
using BelneLia.Adb.Interfaces;
using AdsDataMap;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace BelneLia.Adb.DataModel
{
    [Guid("45315652-cba7-43c4-9a1a-3cf09eece9ee")]
    class TotalMolarHoldup : ConverterBase
    {

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            var rightargs = new IArgumentData[1];
            // Maps each ID to its running total. Entries with a blank ID, a null value or no real
            // value are skipped in both arguments.
            var list = new Dictionary<string, double>();
            foreach(var pair in leftArgs[0].IdValues)
            {
                if (!String.IsNullOrWhiteSpace(pair.Key) && pair.Value != null)
                {
                    if (pair.Value.rVal.HasValue)
                    {
                        // Within the first argument, a repeated ID keeps its last value, because
                        // the value is assigned rather than added.
                        list[pair.Key] = pair.Value.rVal.Value;
                    }
                }
            }
            foreach (var pair in leftArgs[1].IdValues)
            {
                
                if (!String.IsNullOrWhiteSpace(pair.Key) && pair.Value != null)
                {
                    if (pair.Value.rVal.HasValue)
                    {
                        double d;
                        // Values in the second argument are added to what is already there: a
                        // first argument of {A:2} and a second of {A:3, B:1} give A=5, B=1.
                        // Repeated IDs in the second argument also accumulate.
                        if (list.TryGetValue(pair.Key, out d))
                        {
                            list[pair.Key] = d + pair.Value.rVal.Value;
                        }
                        else
                        {
                            list[pair.Key] = pair.Value.rVal.Value;
                        }                      
                    }
                }
            }

            ArgumentArrayData arr = new ArgumentArrayData(list.Count);
            int i = 0;
            // The output follows the dictionary's enumeration order.
            foreach(var pair in list)
            {
                arr.SetId(i,pair.Key);
                arr.SetValue(i, new ArgumentRealData(pair.Value));
                i++;
            }           
            rightargs[0] = arr;

            return rightargs;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);

            return new IArgumentData[1];
        }
    }
    [Guid("e9eb6a51-3d61-42c7-bff7-4e381d361c37")]
    class TwoD_Bravilio_Phase_Converter : ConverterBase
    {
        /// <summary>
        /// A name's index here is its output slot: "LIQUID" goes to 0, "LIQUID 1" to 1, "LIQUID 2"
        /// to 2 and "VAPOR" to 3. Matching is exact and case-sensitive.
        /// </summary>
        static string[] APlusPhases = { "LIQUID", "LIQUID 1", "LIQUID 2", "VAPOR" };

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightargs = new IArgumentData[4];
            var lists = new List<KeyValuePair<string, IArgumentData>>[4];
            for (int itr = 0; itr < 4; itr++)
            {
                lists[itr] = new List<KeyValuePair<string, IArgumentData>>();
            }
            foreach (KeyValuePair<string, IArgumentData> keyValuePair in leftArgs[0].IdValues)
            {
                // For outer ID S1 holding {"VAPOR": v, "LIQUID": l}, (S1, v) is added to list 3
                // and (S1, l) to list 0. Inner keys not in APlusPhases are dropped.
                foreach (KeyValuePair<string, IArgumentData> pair in keyValuePair.Value.IdValues)
                {
                    int i = Array.IndexOf<string>(APlusPhases, pair.Key);
                    if (i >= 0 && i < 4)
                    {
                        lists[i].Add(new KeyValuePair<string, IArgumentData>(keyValuePair.Key, pair.Value));
                    }
                }
            }

            for (int itr = 0; itr < 4; itr++)
            {
                // All four outputs are built even when empty, and each keeps outer IDs in input
                // order.
                var arr = new ArgumentArrayData(lists[itr].Count);
                int i = 0;
                foreach (var pair in lists[itr])
                {
                    arr.SetId(i, pair.Key);
                    arr.SetValue(i, pair.Value);
                    i++;
                }
                rightargs[itr] = arr;
            }

            return rightargs;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            return new IArgumentData[1];
        }

    }
}
