/*
 * Picks one option's values by a TRUE flag and scales them by 100 into an array keyed by id. Each
 * Convert finds the first scalar "TRUE" in leftArgs[1], uses that position to select an element of
 * leftArgs[0], and multiplies each of its real values by 100. The two option classes also read the
 * matching element of leftArgs[2]. They take ids from it and write only the positions that have
 * both a value and a property entry. Every ConvertBack returns a one-element array holding null.
 */
using System;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
  [Guid("0002bbeb-6dbc-4c19-9963-6551fd732fb7")]
  class SelectValueForAcctiveCAPercentage : ConverterBase
  {
    public override IArgumentData[] Convert(IArgumentData[] leftArgs)
    {
      CheckDebug(leftArgs);

      IArgumentData[] result = new IArgumentData[1];
      // Counts the non-matching entries before the first TRUE, so it equals the zero-based
      // position of the match. With no match it ends at the number of values enumerated.
      int indexOfSelected = 0;
      foreach (IArgumentData arg in leftArgs[1].Values)
      {
        if (arg != null && arg.IsScalar && string.Equals(arg.sVal, "TRUE", StringComparison.CurrentCultureIgnoreCase))
          break;
        indexOfSelected++;
      }

      // Both bounds must hold before indexing. When the selection falls outside either argument,
      // result[0] stays null.
      if (indexOfSelected < leftArgs[1].Length && indexOfSelected < leftArgs[0].Length)
      {
        // The selected element's Length sets the output size. Null entries are skipped and their
        // positions stay unset.
        int count = leftArgs[0].ValueAt(indexOfSelected).Length;
        ArgumentArrayData arrayData = new ArgumentArrayData(count);
        for (int index = 0; index < count; ++index)
        {
          if (leftArgs[0].ValueAt(indexOfSelected).ValueAt(index) != null)
          {
            // An rVal of 0.25 is written as 25.
            ArgumentRealData convertedData = new ArgumentRealData(leftArgs[0].ValueAt(indexOfSelected).ValueAt(index).rVal * 100);
            string id = leftArgs[0].ValueAt(indexOfSelected).IdAt(index);
            arrayData.SetIdAndValue(index, id, convertedData);
          }
        }
        result[0] = arrayData;
      }

      return result;
    }

    public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
    {
      CheckDebug(rightArgs);

      // There is no reverse mapping: the caller receives a single null entry.
      return new IArgumentData[1] { null };
    }
  }

  /// <summary>
  /// Uses the same selection as SelectValueForAcctiveCAPercentage, but the ids come from
  /// leftArgs[2] instead of leftArgs[0].
  /// </summary>
  [Guid("190de3a9-3554-4eb9-b934-fbffd4be3a84")]
  class SelectValueForAcctiveCAOptionForPackingPercentage : ConverterBase
  {
    public override IArgumentData[] Convert(IArgumentData[] leftArgs)
    {
      CheckDebug(leftArgs);

      IArgumentData[] result = new IArgumentData[1];
      int indexOfSelected = 0;
      foreach (IArgumentData arg in leftArgs[1].Values)
      {
        if (arg != null && arg.IsScalar && string.Equals(arg.sVal, "TRUE", StringComparison.CurrentCultureIgnoreCase))
          break;
        indexOfSelected++;
      }

      if (indexOfSelected < leftArgs[1].Length && indexOfSelected < leftArgs[0].Length)
      {
        int count = leftArgs[0].ValueAt(indexOfSelected).Length;
        ArgumentArrayData arrayData = new ArgumentArrayData(count);
        for (int index = 0; index < count; ++index)
        {
          // A null source entry gives a null convertedData instead of a scaled value.
          ArgumentRealData convertedData = leftArgs[0].ValueAt(indexOfSelected).ValueAt(index) == null ? null : new ArgumentRealData(leftArgs[0].ValueAt(indexOfSelected).ValueAt(index).rVal * 100);
          // The property text is used only to check that an entry exists; it is never stored.
          string properties = null;
          if (leftArgs[2].ValueAt(indexOfSelected).ValueAt(index) != null)
          {
            properties = leftArgs[2].ValueAt(indexOfSelected).ValueAt(index).sVal;
          }
          string id = leftArgs[2].ValueAt(indexOfSelected).IdAt(index);
          // A position is written only when both the scaled value and the property string exist;
          // otherwise it stays unset.
          if (convertedData != null && properties != null)
          {
            arrayData.SetIdAndValue(index, id, convertedData);
          }
        }
        result[0] = arrayData;
      }

      return result;
    }

    public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
    {
      CheckDebug(rightArgs);

      return new IArgumentData[1] { null };
    }
  }


  /// <summary>
  /// Same logic as SelectValueForAcctiveCAOptionForPackingPercentage, including the leftArgs[2] ids
  /// and the check for a property entry.
  /// </summary>
  [Guid("657d308f-84b1-4c12-80ee-d2502b4dabdc")]
  class SelectValueForAcctiveCAOptionForTrayPercentage : ConverterBase
  {
    public override IArgumentData[] Convert(IArgumentData[] leftArgs)
    {
      CheckDebug(leftArgs);

      IArgumentData[] result = new IArgumentData[1];
      int indexOfSelected = 0;
      foreach (IArgumentData arg in leftArgs[1].Values)
      {
        if (arg != null && arg.IsScalar && string.Equals(arg.sVal, "TRUE", StringComparison.CurrentCultureIgnoreCase))
          break;
        indexOfSelected++;
      }

      if (indexOfSelected < leftArgs[1].Length && indexOfSelected < leftArgs[0].Length)
      {
        int count = leftArgs[0].ValueAt(indexOfSelected).Length;
        ArgumentArrayData arrayData = new ArgumentArrayData(count);
        for (int index = 0; index < count; ++index)
        {
          ArgumentRealData convertedData = leftArgs[0].ValueAt(indexOfSelected).ValueAt(index) == null ? null : new ArgumentRealData(leftArgs[0].ValueAt(indexOfSelected).ValueAt(index).rVal * 100);
          string properties = null;
          if (leftArgs[2].ValueAt(indexOfSelected).ValueAt(index) != null)
          {
            properties = leftArgs[2].ValueAt(indexOfSelected).ValueAt(index).sVal;
          }
          string id = leftArgs[2].ValueAt(indexOfSelected).IdAt(index);
          if (convertedData != null && properties != null)
          {
            arrayData.SetIdAndValue(index, id, convertedData);
          }
        }
        result[0] = arrayData;
      }

      return result;
    }

    public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
    {
      CheckDebug(rightArgs);

      return new IArgumentData[1] { null };
    }
  }
}
