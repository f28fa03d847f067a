using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using System.Linq;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
/// <summary>
/// Picks the leftArgs[0] entry at the position of the first TRUE flag in leftArgs[1].
/// </summary>
[Guid("395da751-03de-4101-b0d7-fe74a9213bd8")]
internal class SelectScalarVariableFromActiveCAOption : ConverterBase
{
  /// <summary>
  /// This is an generic converter that checks a block argument for childred with the value TRUE.
  /// When found it returns the same index as found in the Numeric arg from the leftArgs[0].
  /// </summary>
  public override IArgumentData[] Convert(IArgumentData[] leftArgs)
  {
    CheckDebug(leftArgs);
    IArgumentData[] result = new IArgumentData[1];
    int index = 0;
    // The index ends at the position of the first scalar "TRUE", matched case-insensitively. With
    // no match it equals the entry count, e.g. three entries and none TRUE gives 3.
    foreach (IArgumentData val in leftArgs[1].Values)
    {
      if (val != null && val.IsScalar && string.Equals(val.sVal, "TRUE", StringComparison.CurrentCultureIgnoreCase))
        break; // we found our value
      index++;
    }

    // active is a lists of info's all 0 except for the one where " == TRUE - we'll pick the part of the array in the same place.
    if (leftArgs[0] == null || leftArgs[0].Values == null || leftArgs[0].Values.Count() < index)
      return result;

    // An index past either list, including the no-match case, leaves result[0] null.
    if (index < leftArgs[1].Length && index < leftArgs[0].Length)
      result[0] = leftArgs[0].ValueAt(index);

    return result;
  }
  public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
  {
    CheckDebug(rightArgs);
    return new IArgumentData[1];
  }
}
}
