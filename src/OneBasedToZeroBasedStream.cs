/*
 * Copies every entry of the first argument into a new array and shifts ids that parse as integers
 * down by one. ConvertBack returns a one-element array holding null.
 */
using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
[Guid("afaca3c6-5487-40fc-b958-ad566e1cef21")]
internal class OneBasedToZeroBasedStream : ConverterBase
{
  public override IArgumentData[] Convert(IArgumentData [] leftArgs)
  {
    CheckDebug(leftArgs);
    IArgumentData [] result = new IArgumentData[1];
    int nStreams = leftArgs[0].Length;
    ArgumentArrayData resBlock = new ArgumentArrayData(nStreams);
    result[0] = resBlock;
    for (int i = 0; i < nStreams; i++)
    {
      int tmpId;
      // An id of "1" becomes "0" and "3" becomes "2". An id that does not parse leaves the slot
      // without an id, but its value is still copied.
      if (int.TryParse(leftArgs[0].IdAt(i), out tmpId))
      {
        resBlock.SetId(i, (tmpId - 1).ToString());
      }
      resBlock.SetValue(i, leftArgs[0].ValueAt(i));
    }
    return result;
  }
  public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
  {
    CheckDebug(rightArgs);
    return new IArgumentData[1];
  }
}
}
