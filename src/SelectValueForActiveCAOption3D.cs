using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
/// <summary>
/// Picks the leftArgs[0] entry at the position of the first TRUE flag in leftArgs[1].
/// </summary>
[Guid("e7c20a99-dfe9-480e-8fdf-6f054ae7ac3f")]
internal class SelectValueForActiveCAOption3D : ConverterBase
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
    // With no TRUE flag the index equals the entry count. It then fails the bound check below and
    // leaves result[0] null.
    foreach (IArgumentData val in leftArgs[1].Values)
    {
      if (val != null && val.IsScalar && string.Equals(val.sVal, "TRUE", StringComparison.CurrentCultureIgnoreCase))
        break; // we found our value
      index++;
    }

    if (index < leftArgs[1].Length && index < leftArgs[0].Length)
      result[0] = leftArgs[0].ValueAt(index);

    return result;
  }
  public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
  {
    CheckDebug(rightArgs);
    // Returns one empty slot rather than null.
    return new IArgumentData[1];
  }
}
}
