/*
 * Splits each stream's properties with ids "1" and "2" into two parallel arrays, each wrapped in a
 * one-element block with id "Simulation". Slot i of both arrays belongs to stream i of
 * leftArgs[0]. ConvertBack returns null.
 */
using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
[Guid("a6b57f8d-7420-4d81-b567-20d676e37aae")]
internal class InternalStreamToParentColumnConnection : ConverterBase
{
  public override IArgumentData[] Convert(IArgumentData[] leftArgs)
  {
    CheckDebug(leftArgs);
    IArgumentData[] result = new IArgumentData[2];
    int nStreams = leftArgs[0].Length;
    ArgumentArrayData block1 = new ArgumentArrayData(1);
    ArgumentArrayData block2 = new ArgumentArrayData(1);
    block1.SetId(0, "Simulation");
    block2.SetId(0, "Simulation");
    ArgumentArrayData result1Block = new ArgumentArrayData(nStreams);
    ArgumentArrayData result2Block = new ArgumentArrayData(nStreams);
    for (int i = 0; i < nStreams; i++)
    {
      string streamName = leftArgs[0].IdAt(i);
      IArgumentData streamProperty = leftArgs[0].ValueAt(i);
      int nProps = streamProperty.Length;
      for (int j = 0; j < nProps; j++)
      {
        string propertyName = streamProperty.IdAt(j);
        // The id joins the stream and property names with a space, so stream "S5" with property
        // "2" becomes "S5 2" in result2Block. Other property ids are skipped. A stream without a
        // "1" or "2" leaves that slot unset, and a repeated id overwrites the earlier entry.
        string tmpId = streamName + " " + propertyName;
        if ("1".Equals(propertyName))
        {
          result1Block.SetId(i, tmpId);
          result1Block.SetValue(i, streamProperty.ValueAt(j));
        }
        else if ("2".Equals(propertyName))
        {
          result2Block.SetId(i, tmpId);
          result2Block.SetValue(i, streamProperty.ValueAt(j));
        }
      }
    }
    block1.SetValue(0, result1Block);
    block2.SetValue(0, result2Block);
    result[0] = block1;
    result[1] = block2;
    return result;
  }
  public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
  {
    return null;
  }
}
}
