/*
 * Two converters build numbered arrays. SetStageHydraulicsFromCAActiveOption finds the position of
 * the first "TRUE" entry in the second argument. At that position it selects parallel lists of
 * start indices, end indices and values from the third, fourth and first arguments, and expands
 * each valid start/end pair into one output entry per index in the range, each holding that pair's
 * value. SetStageNumberToStageName turns the element count of its first argument into entries "1"
 * to n. Missing or empty input makes Convert return a one-slot array whose slot is null, and
 * neither ConvertBack produces data.
 */
using AdsDataMap;
using BelneLia.Adb.Interfaces;
using System.Linq;
using System.Runtime.InteropServices;

namespace BelneLia.Adb.DataModel
{
    [Guid("d3924d83-9a4f-480f-9d2a-ef8dcb6a4d61")]
    class SetStageHydraulicsFromCAActiveOption : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightArgs = new IArgumentData[1];

            // j ends as the zero-based position of the first entry that is a scalar "TRUE"
            // (case-insensitive, current culture); for FALSE, TRUE it becomes 1. When no entry
            // matches, found stays false and the method returns.
            int j = -1;
            bool found = false;
            foreach (var item in leftArgs[1].Values)
            {
                
                if (item != null &&
                    item.IsScalar &&
                    item.sVal.Equals("TRUE", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    j++;
                    found = true;
                    break;
                }
                j++;
            }
            if (j < 0 || !found)
            {

                return rightArgs;
            }
            // At position j, the start list (argument 2), the end list (argument 3) and the value
            // list in argument 0 must all exist and be non-empty.
            if (leftArgs[2] == null ||
                leftArgs[2].Values == null ||
                leftArgs[2].Values.Count() <= j ||
                leftArgs[2].ValueAt(j).Values == null ||
                leftArgs[2].ValueAt(j).Values.Count() == 0 )
            {

                return rightArgs;
            }
            if (leftArgs[3] == null ||
                leftArgs[3].Values == null ||
                leftArgs[3].Values.Count() <= j ||
                leftArgs[3].ValueAt(j).Values == null ||
                leftArgs[3].ValueAt(j).Values.Count() == 0)
            {

                return rightArgs;
            }
            var mainArg = leftArgs[0].ValueAt(j);
            if (mainArg == null ||
                mainArg.Values == null ||
                mainArg.Values.Count() == 0)
            {

                return rightArgs;
            }
            // The first pass only counts entries so the output array can be sized. The second pass
            // must apply the same tests in the same order, or k would run past count or leave
            // slots unset.
            var rightargCount = leftArgs[2].ValueAt(j).Values.Count();
            int count = 0;
            for (int itr = 0; itr < rightargCount; itr++)
            {
                if (leftArgs[2].ValueAt(j).Values != null && leftArgs[2].ValueAt(j).Values.Count() > itr &&
                    leftArgs[3].ValueAt(j).Values != null && leftArgs[3].ValueAt(j).Values.Count() > itr)
                {

                    var idx1 = leftArgs[2].ValueAt(j).Values.ToList()[itr];
                    var idx2 = leftArgs[3].ValueAt(j).Values.ToList()[itr];
                    // A position counts only when both ends are scalar integers and the value at
                    // the same position is a scalar real; otherwise both passes skip that
                    // position.
                    if (idx1 != null && idx1.IsScalar &&
                        idx2 != null && idx2.IsScalar)
                        if (idx1.iVal.HasValue &&
                            idx2.iVal.HasValue)
                        {
                            var i1 = idx1.iVal.Value;
                            var i2 = idx2.iVal.Value;
                            if (mainArg.Values.Count() > itr)
                            {
                                var arg = mainArg.ValueAt(itr);
                                if (arg != null && arg.IsScalar)
                                {
                                    // The range is inclusive and may run either way: start 3, end
                                    // 5 and start 5, end 3 both add 3 entries.
                                    if (arg.rVal.HasValue)
                                        count += System.Math.Abs(i2 - i1) + 1; 
                                }
                            }
                        }
                }
            }
            ArgumentArrayData arr = new ArgumentArrayData(count);
            int k = 0;
            for (int itr = 0; itr < rightargCount; itr++)
            {
                if (leftArgs[2].ValueAt(j).Values != null && leftArgs[2].ValueAt(j).Values.Count() > itr &&
                    leftArgs[3].ValueAt(j).Values != null && leftArgs[3].ValueAt(j).Values.Count() > itr)
                {

                    var idx1 = leftArgs[2].ValueAt(j).Values.ToList()[itr];
                    var idx2 = leftArgs[3].ValueAt(j).Values.ToList()[itr];
                    if (idx1 != null && idx1.IsScalar &&
                        idx2 != null && idx2.IsScalar)
                        if (idx1.iVal.HasValue &&
                            idx2.iVal.HasValue)
                        {
                            var i1 = idx1.iVal.Value;
                            var i2 = idx2.iVal.Value;
                            if (mainArg.Values.Count() > itr)
                            {
                                var arg = mainArg.ValueAt(itr);
                                if (arg != null && arg.IsScalar)
                                {
                                    if (arg.rVal.HasValue)
                                    {
                                        // Each index from the smaller end to the larger gets its
                                        // own entry, with the index as text for ID and the same
                                        // shared arg object as value; 3..5 gives IDs "3","4","5".
                                        for (int itr2 = System.Math.Min(i1, i2); itr2 <= System.Math.Max(i1, i2); itr2++)
                                        {
                                            arr.SetId(k, itr2.ToString());
                                            arr.SetValue(k, arg);
                                            k++;
                                        }
                                    }
                                }
                            }
                        }
                }
            }
            rightArgs[0] = arr;
            return rightArgs;
        }
        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return null;
        }
    }
    [Guid("a41f2d77-945d-44ee-a006-538bda6658f9")]
    class SetStageNumberToStageName : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            IArgumentData[] rightArgs = new IArgumentData[1];
            if (leftArgs == null ||
                leftArgs[0].Values == null ||
                leftArgs[0].Values.Count() == 0)
            {
                return rightArgs;
            }
            // Only the number of elements is used, not their contents; three elements give IDs and
            // values "1","2","3".
            var count = leftArgs[0].Values.Count();
            ArgumentArrayData arr = new ArgumentArrayData(count);
            for (int itr = 0; itr < count; itr++)
            {
                arr.SetId(itr, (itr + 1).ToString());
                arr.SetValue(itr, new ArgumentStringData((itr + 1).ToString()));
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
