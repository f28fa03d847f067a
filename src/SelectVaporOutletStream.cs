/*
 * Returns the leftArgs[0] entry at the position of the first leftArgs[1] string equal to "vapor",
 * ignoring case. With no match, the single result is null.
 */
using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
[Guid("46f754c0-e6fb-438a-9a90-44c83683d0a5")]
internal class SelectVaporOutletStream : ConverterBase
{
  public override IArgumentData[] Convert(IArgumentData[] leftArgs)
  {
    CheckDebug(leftArgs);
    int paramIndex = 0;
    foreach (IArgumentData param in leftArgs[1].Values)
    {
      if (param.sVal.ToLower() == "vapor")
        return new IArgumentData[] { leftArgs[0].ValueAt(paramIndex) };
      paramIndex++;
    }
    return new IArgumentData[1];
  }
}
}
