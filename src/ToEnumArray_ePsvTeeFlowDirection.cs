/*
 * Maps each integer code in the first argument's values to a text label and returns the labels as
 * one array argument. Codes 0, 1 and 2 map to "Through Run", "Branch to Run" and "Run to Branch".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

namespace BelneLia.Adb.DataModel
{
  [Guid("013281b0-e85d-42dd-90dc-c152c2eda058")]
  class ToEnumArray_ePsvTeeFlowDirection : ConverterBase
  {
            public override IArgumentData[] Convert(IArgumentData[] leftArgs)
            {
                    CheckDebug(leftArgs);

                    // The output has one slot per value; only values are set, not ids.
                    int count = leftArgs[0].Values.Count();
                    ArgumentArrayData arrayData = new ArgumentArrayData(count);
                    for (int index = 0; index < count; ++index)
                    {
                            int iVal = 0;
                            string enumVal = null;
                            // A null entry, a missing iVal or any code other than 0 to 2 leaves
                            // enumVal null. That position then gets an ArgumentStringDataOrDefault
                            // built from null and the empty string.
                            if (leftArgs[0].Values.ElementAt(index) != null)
                            {
                                    if (leftArgs[0].Values.ElementAt(index).iVal.HasValue)
                                    {
                                            iVal = leftArgs[0].Values.ElementAt(index).iVal.GetValueOrDefault();
                                            // For example, a value with iVal 1 becomes "Branch to
                                            // Run".
                                            switch (iVal)
                                            {
                                                    case 0:
                                                            enumVal = "Through Run";
                                                            break;
                                                    case 1:
                                                            enumVal = "Branch to Run";
                                                            break;
                                                    case 2:
                                                            enumVal = "Run to Branch";
                                                            break;
                                            }
                                    }
                            }
                            arrayData.SetValue(index, new ArgumentStringDataOrDefault(enumVal, ""));
                    }
                    return new IArgumentData[] { arrayData };

            }
    }
}
