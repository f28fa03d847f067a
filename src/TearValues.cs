/*
 * Builds two parallel arrays from loop data: names of blocks found in the iterations, and a value
 * for each name looked up in a second, keyed block list. findAllIterations fills a dictionary from
 * the second and third entries of each iteration. Convert turns that dictionary into the first
 * output, and FindTearValues then fills the second output at the positions of the dictionary's
 * keys. Both outputs share the dictionary's order, so entry n of one matches entry n of the other;
 * ConvertBack returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    [Guid("965072ca-a292-485f-8998-bdf5435db138")]
    class TearValues : ConverterBase
    {
        public TearValues() 
        {
        }
        /// <summary>
        /// Each iteration needs at least three entries: entry 1 gives a name and entry 2 a second
        /// name. When the first name is a key of mergedIterHblockName, the mapped name becomes the
        /// key and the second name its value; otherwise the first name maps to itself. A later
        /// iteration with the same key overwrites the earlier one.
        /// </summary>
        void findAllIterations(IArgumentData loopData, Dictionary<string,string> dict)
        {
            if (loopData == null)
            {
                return;
            }
            // Loop data with fewer than two entries adds nothing.
            if (loopData.Length < 2)
            {
                return;
            }
            foreach(var iterData in loopData.Values)
            {
                if (iterData == null)
                {
                    continue;
                }
                if (iterData.Length < 3)
                {
                    continue;
                }
                var hblockname = iterData.IdValues[1].Value;
                var blockname = iterData.IdValues[2].Value;
                string fullblockname;
                if (mergedIterHblockName.TryGetValue(hblockname.sVal,out fullblockname))
                {
                    dict[fullblockname] = blockname.sVal;
                }
                else
                {
                    dict[hblockname.sVal] = hblockname.sVal;
                }
            }
        }
        /// <summary>
        /// For each iteration, takes the ID of the block-list entry whose string value is the
        /// mapped name. It builds the key from blockRelation's value for the iteration's entry 2, a
        /// colon and that ID ("X" and "R" give "X:R"), and copies the block-list value under that
        /// key into outlist.
        /// </summary>
        void FindTearValues(IArgumentData loopData, IArgumentData blockData, ArgumentArrayData outlist, Dictionary<string, string> blockRelation)
        {
            // An exception ends the scan and is discarded; slots not set by then stay empty.
            try
            {
                if (loopData == null)
                {
                    return;
                }
                if (loopData.Length < 2)
                {
                    return;
                }
                if (blockData == null)
                {
                    return;
                }
                if (blockData.Length < 4)
                {
                    return;
                }
                int j;
                for (j = 0; j < loopData.Length; j++)
                {
                    var iterData = loopData.Values.ElementAt(j);
                    if (iterData == null)
                    {
                        continue;
                    }
                    if (iterData.Length < 3)
                    {
                        continue;
                    }
                    var hblockname = iterData.IdValues[1].Value;
                    var blockname = iterData.IdValues[2].Value;
                    string fullblockname;
                    if (!mergedIterHblockName.TryGetValue(hblockname.sVal, out fullblockname))
                    {
                        fullblockname = hblockname.sVal;
                    }
                    // FirstOrDefault on pairs returns a default pair with a null Key when nothing
                    // matches, and the whitespace test treats that as no match.
                    var runtypedata = blockData.IdValues.FirstOrDefault(x => x.Value.sVal == fullblockname);
                    if (String.IsNullOrWhiteSpace(runtypedata.Key))
                    {
                        continue;
                    }
                    string secondpart;
                    if (!blockRelation.TryGetValue(blockname.sVal, out secondpart))
                    {
                        continue;
                    }
                    var key = secondpart + ":" + runtypedata.Key;
                    var result = blockData.IdValues.FirstOrDefault(x => x.Key == key);
                    if (String.IsNullOrWhiteSpace(result.Key))
                    {
                        continue;
                    }
                    // The slot is the name's position among blockRelation.Keys. That order is the
                    // same as the foreach order in Convert, so each value lines up with its name
                    // in the first output.
                    outlist.SetValue(blockRelation.Keys.ToList().IndexOf(fullblockname), result.Value);
                }
            }
            catch (Exception)
            {

            }
        }
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {

            CheckDebug(leftArgs);

            Dictionary<string, string> blockRelation = new Dictionary<string, string>();

            findAllIterations(leftArgs[0], blockRelation);

            IArgumentData[] rightargs = new IArgumentData[2];


            // IDs and values are swapped relative to the dictionary: each entry's ID is the
            // dictionary value and its string value is the key.
            var blockNames = new ArgumentArrayData(blockRelation.Count);
            rightargs[0] = blockNames;
            {
                int i = 0;
                foreach (var pair in blockRelation)
                {
                    blockNames.SetId(i, pair.Value);
                    blockNames.SetValue(i, new ArgumentStringData(pair.Key));
                    i++;
                }
            }

            var tearValues = new ArgumentArrayData(blockRelation.Count);
            rightargs[1] = tearValues;
            // This call must come after blockRelation is complete, since output slots are located
            // by key position.
            FindTearValues(leftArgs[0], leftArgs[1], tearValues, blockRelation);


            return rightargs;

    
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return null;
        }
    }
}
