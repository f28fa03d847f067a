/*
 * Regroups keyed data by the second space-separated part of each ID, and picks inlet and outlet
 * entries. StripperIDAndSectionto2IDValueConverter splits each ID into a section and a group,
 * collects each group's sections, and sorts them numerically. It returns an array of groups, each
 * holding its section values with IDs 1 to n. StripperInletOrOutlet first learns, for each ID of
 * the first argument, which inner key is marked "FROM" and which "TO". Then, for each ID of the
 * second argument, it returns the matching inner entries in two parallel arrays. Both converters
 * prefix group IDs with "Side Stripper ".
 */
using BelneLia.Adb.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    [Guid("1e7d8b27-104d-4709-9661-3348865e0830")]
    class StripperIDAndSectionto2IDValueConverter : ConverterBase
    {
        /// <summary>
        /// Holds one section's number as text and the value taken from the input for it.
        /// </summary>
        class Section
        {
            public string sectionNumber;
            public IArgumentData value;
        }
        /// <summary>
        /// Groups sections under the prefixed name; sections keeps first-seen order until it is
        /// sorted.
        /// </summary>
        class Stripper
        {
            public string stripperName;
            public List<Section> sections;
        }
        static char[] spaceSep = { ' ' };

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {

            CheckDebug(leftArgs);
            IArgumentData[] rightargs = new IArgumentData[1];
            var leftCount = leftArgs[0].Length;

            List<Stripper> stripperList = new List<Stripper>();
            for (int i = 0; i < leftCount; i++)
            {
                var id = leftArgs[0].IdAt(i);
                // Each ID needs at least two space-separated tokens: token 0 is the section and
                // token 1 the group. For "12 3" the group is "Side Stripper 3" and the section
                // "12"; any later tokens are ignored.
                var sectionAndStripper = id.Split(spaceSep, StringSplitOptions.RemoveEmptyEntries);
                var stripperName = "Side Stripper " + sectionAndStripper[1];
                Stripper stripper = stripperList.Find(x=>x.stripperName.Equals(stripperName));
                if(stripper == null)
                {
                    stripper = new Stripper() { stripperName = stripperName, sections = new List<Section>() };
                    stripperList.Add(stripper);
                }
                // A repeated section within a group keeps the first value seen, and later ones are
                // dropped.
                Section section = stripper.sections.Find(x=>x.sectionNumber.Equals(sectionAndStripper[0]));
                if(section == null)
                {
                    section = new Section() { sectionNumber = sectionAndStripper[0], value = leftArgs[0].ValueAt(i) };
                    stripper.sections.Add(section);
                }


            }
            var rightArgList = new ArgumentArrayData(stripperList.Count);
            int j = 0;
            // Groups come out in the order their first ID appeared in the input.
            foreach (var stripper in stripperList)
            {
                int k = 0;
                var rightArgSectionList = new ArgumentArrayData(stripper.sections.Count);
                stripper.sections.Sort((a,b)=> { return a.sectionNumber.Length != b.sectionNumber.Length ? a.sectionNumber.Length.CompareTo(b.sectionNumber.Length) : a.sectionNumber.CompareTo(b.sectionNumber); }); // numeric order: a shorter number is smaller
                foreach (var section in stripper.sections)
                {
                    // Only the sorted position survives: sections "1","10","2" sort to
                    // "1","2","10" and become IDs "1","2","3".
                    rightArgSectionList.SetId(k, (k+1).ToString());
                    rightArgSectionList.SetValue(k,section.value);
                    k++;
                }
                rightArgList.SetId(j, stripper.stripperName);
                rightArgList.SetValue(j, rightArgSectionList);
                j++;
            }

            rightargs[0] = rightArgList;
            return rightargs;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return null;
        }
    }
    [Guid("89235cef-e3c5-4f08-a38a-4792d05549ff")]
    class StripperInletOrOutlet : ConverterBase
    {
        /// <summary>
        /// Remembers the inner keys marked "FROM" and "TO" for one ID of the first argument; either
        /// key can stay null.
        /// </summary>
        struct inout
        {
            public string inName;
            public string outName;
        }
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {

            CheckDebug(leftArgs);
            IArgumentData[] rightargs = new IArgumentData[2];
            var leftCount = leftArgs[0].Length;

            var inoutdict = new Dictionary<string,inout>();

            for(int i=0;i< leftCount;i++)
            {
                var streamName = leftArgs[0].IdAt(i);
                var _inout = new inout();
                // The comparison is exact and case-sensitive; when several keys carry the same
                // mark, the last one wins.
                foreach (var pair in leftArgs[0].ValueAt(i).IdValues)
                {
                    if ("FROM".Equals(pair.Value.sVal))
                    {
                        _inout.inName = pair.Key;
                    }
                    else if ("TO".Equals(pair.Value.sVal))
                    {
                        _inout.outName = pair.Key;
                    }
                }
                // A repeated ID replaces the earlier entry.
                inoutdict[streamName] = _inout;
            }
            var rightCount = leftArgs[1].Length;
            var inlist = new ArgumentArrayData(rightCount);
            var outlist = new ArgumentArrayData(rightCount);
            for (int i = 0; i < rightCount; i++)
            {
                var blkName = leftArgs[1].IdAt(i);

                inlist.SetId(i, "Side Stripper " + blkName);
                var inlist2 = new ArgumentArrayData(1);
                outlist.SetId(i, "Side Stripper " + blkName);
                var outlist2 = new ArgumentArrayData(1);
                inout stream;
                // IDs of the second argument are looked up among the IDs of the first. Without a
                // match, both inner arrays keep their single slot unset.
                if (inoutdict.TryGetValue(blkName, out stream))
                {
                    foreach (var pair in leftArgs[1].ValueAt(i).IdValues)
                    {
                        // The element whose key equals inName goes to the inlet array and the one
                        // equal to outName to the outlet array. If several keys match, the last
                        // one wins, since slot 0 is overwritten.
                        if (stream.inName != null && stream.inName.Equals(pair.Key))
                        {
                            inlist2.SetId(0, pair.Key);
                            inlist2.SetValue(0, pair.Value);
                        }
                        else if(stream.outName != null && stream.outName.Equals(pair.Key))
                        {
                            outlist2.SetId(0, pair.Key);
                            outlist2.SetValue(0, pair.Value);
                        }
                    }
                }

                // Every ID of the second argument yields one entry in each output, so both outputs
                // have the same length and order.
                inlist.SetValue(i, inlist2);
                outlist.SetValue(i, outlist2);
            }
            rightargs[0] = inlist;
            rightargs[1] = outlist;
            return rightargs;
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return null;
        }
    }
}
