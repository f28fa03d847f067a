/*
 * Splits two stream lists into a pair of wrapped blocks and orders the pair by a mode integer.
 * Convert copies leftArgs[0] and leftArgs[1] each into its own array, wraps each array in a
 * one-element block, and returns both blocks. ConvertBack always returns null.
 */
using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
[Guid("15cf4dc0-3071-4893-aa9d-94ac59a1307c")]
internal class HeatExchangerShellTubeToHotCold : ConverterBase
{
  public override IArgumentData[] Convert(IArgumentData[] leftArgs)
  {
    CheckDebug(leftArgs);
    IArgumentData[] result = new IArgumentData[2];
    IArgumentData inletsArg = leftArgs[0];
    IArgumentData outletsArg = leftArgs[1];
    IArgumentData paramArg = leftArgs[2];
    int nInlets = inletsArg.Length;
    int nOutlets = outletsArg.Length;
    ArgumentArrayData shellBlock = new ArgumentArrayData(nInlets);
    ArgumentArrayData tubeBlock = new ArgumentArrayData(nOutlets);
    ArgumentArrayData result1Block = new ArgumentArrayData(1);
    result1Block.SetValue(0, shellBlock);
    ArgumentArrayData result2Block = new ArgumentArrayData(1);
    result2Block.SetValue(0, tubeBlock);
    bool shellSide;
    // Mode 0 keeps the order, with the leftArgs[0] block first. Mode 1 swaps it. Any other value
    // returns null before anything is copied. For example, mode 1 with 2 inlets and 3 outlets puts
    // the 3-element block first.
    if (paramArg.iVal == 0)
      shellSide = true;
    else if (paramArg.iVal == 1)
      shellSide = false;
    else
      return null;
    for (int i = 0; i < nInlets; i++)
      shellBlock.SetValue(i, inletsArg.ValueAt(i));
    for (int i = 0; i < nOutlets; i++)
      tubeBlock.SetValue(i, outletsArg.ValueAt(i));
    if (shellSide)
    {
      result[0] = result1Block;
      result[1] = result2Block;
    }
    else
    {
      result[0] = result2Block;
      result[1] = result1Block;
    }
    return result;
  }
  public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
  {
    CheckDebug(rightArgs);
    return null;
  }
}
}
