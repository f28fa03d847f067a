/*
 * Builds a ranked list of names from the IDs of the first argument. It leaves out every ID that
 * equals a scalar value in the second argument or a string value in the third. The remaining names
 * are sorted with integers first in numeric order and all other names after them in string order.
 * They are returned with IDs "1", "2", … giving each name's rank, and ConvertBack returns null.
 */
using System;
using System.Collections.Generic;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    [Guid("7d99fec1-665b-4b71-bff9-2383deb9b115")]
    class RankStreams : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightargs = new IArgumentData[1];

            var leftCount = leftArgs[0].Length;
            var exclCount1 = leftArgs[1].Length;
            var exclCount2 = leftArgs[2].Length;

            List<string> rStreamList = new List<string>();

            for (int i = 0; i < leftCount; i++)
            {
                // The comparison uses string.Equals(object), so only an exclusion entry whose
                // scalar value is a string with the same characters matches.
                var stream = leftArgs[0].IdAt(i);
                bool found = false;
                for(int j=0;j < exclCount1;j++)
                {
                    if(stream.Equals(leftArgs[1].ValueAt(j).ScalarValue))
                    {
                        found = true;
                        break;
                    }
                }
                // The third list is searched only when the second had no match; a match in either
                // list drops the name.
                if(!found)
                {
                    for (int j = 0; j < exclCount2; j++)
                    {
                        if (stream.Equals(leftArgs[2].ValueAt(j).sVal))
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if(found)
                {
                    continue;
                }

                rStreamList.Add(stream);
            }

            rStreamList.Sort((a, b) =>
            {
                int x, y;
                // Example: "10","2","B1","A" sorts to "2","10","A","B1", whereas plain string
                // order would put "10" before "2".
                bool aIsInt = int.TryParse(a, out x), bIsInt = int.TryParse(b, out y);
                if (aIsInt && bIsInt)
                {
                    return x.CompareTo(y);
                }
                if (aIsInt != bIsInt)
                {
                    return aIsInt ? -1 : 1; // numbers before other names, so that the order is total
                }
                return a.CompareTo(b);
            });

            var rightCount = rStreamList.Count;

            var arrOut = new ArgumentArrayData(rightCount);
            rightargs[0] = arrOut;

            for (int i = 0; i < rightCount; i++)
            {
                // IDs are 1-based ranks and do not depend on the names' own IDs.
                arrOut.SetId(i, (i + 1).ToString());
                arrOut.SetValue(i, new ArgumentStringData(rStreamList[i]));
            }

            return rightargs;
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return null;
        }
    }
}
