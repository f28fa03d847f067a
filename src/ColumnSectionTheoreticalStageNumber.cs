/*
 * Builds an array of stage counts keyed by section name from per-option column section lists.
 * Convert finds the first scalar "TRUE" in leftArgs[2]. It uses that position to pick one entry
 * each from leftArgs[0], leftArgs[1] and leftArgs[3], which are read as top stage, bottom stage
 * and section name lists. Each complete triple gives an inclusive stage span. ConvertBack returns
 * null, so the conversion runs one way only.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
  [Guid("640f7845-8d50-43cd-94ff-892bdd3e65de")]
  class ColumnSectionTheoreticalStageNumber : ConverterBase
  {
    public override IArgumentData[] Convert(IArgumentData[] leftArgs)
    {
      CheckDebug(leftArgs);

      IArgumentData[] result = new IArgumentData[1];
      // Starts at -1 because the loop adds one before breaking on a match. A match at the first
      // position therefore gives 0, and a match at the third gives 2.
      int indexOfSelected = -1;
      bool found = false;
      foreach (IArgumentData arg in leftArgs[2].Values)
      {
        if (arg != null && arg.IsScalar && string.Equals(arg.sVal, "TRUE", StringComparison.CurrentCultureIgnoreCase))
        {
          indexOfSelected++;
          found = true;
          break;
        }
        indexOfSelected++;
      }

      // With no TRUE flag nothing is built and result[0] stays null. The three guards below also
      // return the null-filled array when any selected list is null or empty.
      if (found && indexOfSelected >= 0)
      {
        if (leftArgs[0].ValueAt(indexOfSelected).Values == null || leftArgs[0].ValueAt(indexOfSelected).Values.Count() == 0)
          return result;

        if (leftArgs[1].ValueAt(indexOfSelected).Values == null || leftArgs[1].ValueAt(indexOfSelected).Values.Count() == 0)
          return result;

        if (leftArgs[3].ValueAt(indexOfSelected).Values == null || leftArgs[3].ValueAt(indexOfSelected).Values.Count() == 0)
          return result;

        // The top-stage list sets the output size. A position stays unset if another list is
        // shorter there, or if any item is null, non-scalar, has no integer or has an empty name.
        int count = leftArgs[0].ValueAt(indexOfSelected).Values.Count();
        ArgumentArrayData arrayData = new ArgumentArrayData(count);
        for (int index = 0; index < count; ++index)
        {
          if (leftArgs[0].ValueAt(indexOfSelected).Values != null && leftArgs[0].ValueAt(indexOfSelected).Values.Count() > index)
          {
            if (leftArgs[1].ValueAt(indexOfSelected).Values != null && leftArgs[1].ValueAt(indexOfSelected).Values.Count() > index)
            {
              if (leftArgs[3].ValueAt(indexOfSelected).Values != null && leftArgs[3].ValueAt(indexOfSelected).Values.Count() > index)
              {
                IArgumentData topFinalArg = leftArgs[0].ValueAt(indexOfSelected).Values.ToList()[index];
                IArgumentData bottomFinalArg = leftArgs[1].ValueAt(indexOfSelected).Values.ToList()[index];
                IArgumentData sectionNameArg = leftArgs[3].ValueAt(indexOfSelected).Values.ToList()[index];
                if (topFinalArg != null && topFinalArg.IsScalar)
                {
                  if (topFinalArg.iVal != null)
                  {
                    if (bottomFinalArg != null && bottomFinalArg.IsScalar)
                    {
                      if (bottomFinalArg.iVal != null)
                      {
                        if (sectionNameArg != null && sectionNameArg.IsScalar && !string.IsNullOrEmpty(sectionNameArg.sVal))
                        {
                          int topFinalStage = (int)topFinalArg.iVal;
                          int bottomFinalStage = (int)bottomFinalArg.iVal;
                          string sectionName = sectionNameArg.sVal;
                          // The span counts both ends and ignores order: top 3 and bottom 12 give
                          // 12 - 3 + 1 = 10, and top 12 with bottom 3 also give 10.
                          ArgumentIntData convertedData = new ArgumentIntData(Math.Abs(bottomFinalStage - topFinalStage) + 1);
                          arrayData.SetId(index, sectionName);
                          arrayData.SetValue(index, convertedData);
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
        result[0] = arrayData;
      }
      return result;
    }

    public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
    {
      return null;
    }
  }
}
