/*
 * Wraps the first argument in a one-element block whose single id is "Simulation". ConvertBack
 * undoes this by taking the first element of rightArgs[0]. Any further arguments are ignored in
 * both directions.
 */
using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
[Guid("e09b2226-74a9-4dfc-b8ef-d65a6cc02f11")]
internal class InternalStreamAndComponents : ConverterBase
{
  public override IArgumentData[] Convert(IArgumentData[] leftArgs)
  {
    CheckDebug(leftArgs);
    IArgumentData[] result = new IArgumentData[1];
    ArgumentArrayData resBlock = new ArgumentArrayData(1);
    result[0] = resBlock;
    resBlock.SetId(0, "Simulation");
    resBlock.SetValue(0, leftArgs[0]);
    return result;
  }
  public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
  {
    CheckDebug(rightArgs);
    IArgumentData[] result = new IArgumentData[] { rightArgs[0].ValueAt(0) };
    return result;
  }
}
}
