/*
 * For the option flagged TRUE in leftArgs[2], picks one stage value per row and names it. Each row
 * of the active option gives a stage position in leftArgs[1] and a name in leftArgs[3], and the
 * value comes from the stage list in leftArgs[0]. Rows that fail a check leave their slot unset,
 * and a missing TRUE flag gives a one-element array holding null. ConvertBack returns null.
 */
using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
[Guid("67d26c89-9daf-44fc-9137-864af5f03eb5")]
internal class SelectStageHydraulicsForPackSectionTop : ConverterBase
{
  /// <summary>
  /// this converter will code with the documented PackingInput example spreadsheet on how to fill the Internals / PackingInput table table
  /// </summary>
  public override IArgumentData[] Convert(IArgumentData[] leftArgs)
  {
    CheckDebug(leftArgs);
    IArgumentData[] result = new IArgumentData[1];
    int index = -1;
    bool found = false;
    // index becomes the zero-based position of the first entry equal to TRUE, compared ignoring
    // case.
    foreach (IArgumentData val in leftArgs[2].Values)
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

    if (leftArgs[1].ValueAt(index).Values == null || leftArgs[1].ValueAt(index).Values.Count() == 0)
      return result;

    if (leftArgs[3].ValueAt(index).Values == null || leftArgs[3].ValueAt(index).Values.Count() == 0)
      return result;

    // The output has one slot per row of the position list, and slot i pairs position row i with
    // name row i.
    int count = leftArgs[1].ValueAt(index).Values.Count();
    ArgumentArrayData resultList = new ArgumentArrayData(count);

    for (int i = 0; i < count; i++)
    {
      if (leftArgs[1].ValueAt(index).Values != null && leftArgs[1].ValueAt(index).Values.Count() > i && leftArgs[3].ValueAt(index).Values != null && leftArgs[3].ValueAt(index).Values.Count() > i)
      {
        var arg1Val = leftArgs[1].ValueAt(index).Values.ToList()[i];
        var arg3Val = leftArgs[3].ValueAt(index).Values.ToList()[i];

        if (arg1Val != null && arg1Val.IsScalar)
        {
          if (arg1Val.iVal.HasValue && arg3Val != null && arg3Val.IsScalar && !string.IsNullOrEmpty(arg3Val.sVal))
          {
            int pos = arg1Val.iVal.Value;
            string name = arg3Val.sVal;
            KeyValuePair<string, IArgumentData>? valArg;
            // Position 1 reads the first stage value. Any other position p reads the value at
            // zero-based index p - 2, one stage above its own, so position 4 reads entry 2. When
            // the list is too short, continue skips the row and leaves its slot unset.
            if (pos == 1)
            {
              // top
              if (leftArgs[0].Values == null || leftArgs[0].Values.Count() < pos)
                continue;
              valArg = leftArgs[0].IdValueAt(pos - 1);
            }
            else
            {
              // bottom
              if (leftArgs[0].Values == null || leftArgs[0].Values.Count() < pos - 1)
                continue;
              valArg = leftArgs[0].IdValueAt(pos - 2);
            }
            if (valArg.HasValue)
            {
              if (valArg.Value.Value != null)
              {
                if (valArg.Value.Value.IsScalar)
                {
                  // Only real-valued scalars are copied, and the row name replaces the source id.
                  if (valArg.Value.Value.rVal.HasValue)
                  {
                    resultList.SetId(i, name);
                    resultList.SetValue(i, valArg.Value.Value);
                  }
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
