/*
 * Passes the first argument through unless its integer value equals -32767, in which case the
 * second argument is returned instead. ConvertBack always returns null.
 */
using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
[Guid("a513bd52-59bd-499e-b38b-5bd84113c4c2")]
internal class IfHaveFirstElseTakeSecondHysys : ConverterBase
{
  public override IArgumentData[] Convert(IArgumentData[] leftArgs)
  {
    CheckDebug(leftArgs);
    IArgumentData[] result = new IArgumentData[1];
    IArgumentData arg0 = leftArgs[0];
    IArgumentData arg1 = leftArgs[1];
    // Only the exact value -32767 selects arg1, which is returned as it is, without any check.
    if (arg0.iVal != -32767)
      result[0] = arg0;
    else
      result[0] = arg1;
    return result;
  }
  public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
  {
    CheckDebug(rightArgs);
    return null;
  }
}
}
