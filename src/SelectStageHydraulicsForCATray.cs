/*
 * Builds a list of named stage ranges for the option flagged TRUE, taking the values from a flat
 * list of stage values. leftArgs[3] holds the flags. leftArgs[1], leftArgs[2] and leftArgs[4] hold
 * per-option rows of start stage, stop stage and name. leftArgs[0] holds the stage values. Each
 * valid row becomes a sub-array named by its row name. A failed check leaves either a null result
 * or an unset slot. ConvertBack returns null.
 */
using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using System.Linq;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
[Guid("89f96d43-0261-4135-ba16-f7bdc1f264b4")]
internal class SelectStageHydraulicsForCATray : ConverterBase
{
  /// <summary>
  /// this converter will code with the Documented catray example spreadsheet on how to fill the Internals / CATray table
  /// </summary>
  public override IArgumentData[] Convert(IArgumentData[] leftArgs)
  {
    CheckDebug(leftArgs);
    IArgumentData[] result = new IArgumentData[1];
    int index = -1;
    bool found = false;
    // The loop leaves index on the zero-based position of the first entry equal to TRUE, compared
    // ignoring case. If nothing matches, found stays false, so an empty or all-false list returns
    // a one-element array holding null.
    foreach (IArgumentData val in leftArgs[3].Values)
    {
      if (val != null && val.IsScalar && string.Equals(val.sVal, "TRUE", StringComparison.CurrentCultureIgnoreCase))
      {
        index++;
        found = true;
        break; // we found our value
      }
      index++;
    }

    // active is a lists of info's all 0 except for the one where " == TRUE - we'll pick the part of the array in the same place.
    if (index < 0 || !found)
      return result; // index < 0 means we don't have anyting in the list ?


    // These three guards require the chosen option to have a non-empty row list in the start, stop
    // and name arguments. The output length comes from the start list alone.
    if (leftArgs[1] == null || leftArgs[1].Values == null || leftArgs[1].Values.Count() <= index || leftArgs[1].ValueAt(index).Values == null || leftArgs[1].ValueAt(index).Values.Count() == 0)
      return result;

    if (leftArgs[2] == null || leftArgs[2].Values == null || leftArgs[2].Values.Count() <= index || leftArgs[2].ValueAt(index).Values == null || leftArgs[2].ValueAt(index).Values.Count() == 0)
      return result;

    if (leftArgs[4] == null || leftArgs[4].Values == null || leftArgs[4].Values.Count() <= index || leftArgs[4].ValueAt(index).Values == null || leftArgs[4].ValueAt(index).Values.Count() == 0)
      return result;

    int count = leftArgs[1].ValueAt(index).Values.Count();
    ArgumentArrayData resultList = new ArgumentArrayData(count);

    for (int i = 0; i < count; i++)
    {
      if (leftArgs[1].ValueAt(index).Values != null && leftArgs[1].ValueAt(index).Values.Count() > i)
      {
        var arg1Val = leftArgs[1].ValueAt(index).Values.ToList()[i];
        if (leftArgs[2].ValueAt(index).Values != null && leftArgs[2].ValueAt(index).Values.Count() > i)
        {
          var arg2Val = leftArgs[2].ValueAt(index).Values.ToList()[i];
          if (leftArgs[4].ValueAt(index).Values != null && leftArgs[4].ValueAt(index).Values.Count() > i)
          {
            var arg4Val = leftArgs[4].ValueAt(index).Values.ToList()[i];

            // A row is filled only when start and stop are integer scalars and the name is a
            // non-empty string. Otherwise slot i of resultList stays unset.
            if (arg1Val != null && arg1Val.IsScalar)
            {
              if (arg1Val.iVal.HasValue && arg2Val != null && arg2Val.IsScalar)
              {
                if (arg2Val.iVal.HasValue && arg4Val != null && arg4Val.IsScalar && !string.IsNullOrEmpty(arg4Val.sVal))
                {
                  int start = arg1Val.iVal.Value;
                  int stop = arg2Val.iVal.Value;
                  string name = arg4Val.sVal;

                  // Stages are 1-based and the range is inclusive. Start 3 and stop 5 give a
                  // 3-slot array whose slots 0 to 2 take the leftArgs[0] entries at zero-based
                  // positions 2 to 4.
                  ArgumentArrayData stripStageHydraulicRdData = new ArgumentArrayData(stop - start + 1);

                  for (int j = start; j <= stop; j++)
                  {
                    // The Count() >= j check keeps IdValueAt(j - 1) inside the list. Each copied
                    // slot keeps the source entry's id and value. Positions past the end of the
                    // list, and entries that are not real-valued scalars, leave their slot unset.
                    if (leftArgs[0].Values != null && leftArgs[0].Values.Count() >= j)
                    {
                      var rdArg = leftArgs[0].IdValueAt(j - 1);
                      if (rdArg.HasValue)
                      {
                        if (rdArg.Value.Value != null)
                        {
                          if (rdArg.Value.Value.IsScalar)
                          {
                            if (rdArg.Value.Value.rVal.HasValue)
                            {
                              stripStageHydraulicRdData.SetId(j - start, rdArg.Value.Key);
                              stripStageHydraulicRdData.SetValue(j - start, rdArg.Value.Value);
                            }
                          }
                        }
                      }
                    }
                  }
                  resultList.SetId(i, name);
                  resultList.SetValue(i, stripStageHydraulicRdData);
                }
              }
            }
          }
        }
      }
    }

    result[0] = resultList;
    return result;
  }
  public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
  {
    return null;
  }
}
}
