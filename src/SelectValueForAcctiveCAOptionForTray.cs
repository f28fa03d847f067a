using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
/// <summary>
/// Picks the active option's row from leftArgs[0] and rebuilds it with names taken from
/// leftArgs[2].
/// </summary>
[Guid("deb59623-26d1-4274-b3b1-639d8b87d74d")]
internal class SelectValueForAcctiveCAOptionForTray : ConverterBase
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
    foreach (IArgumentData val in leftArgs[1].Values)
    {
      if (val != null && val.IsScalar && string.Equals(val.sVal, "TRUE", StringComparison.CurrentCultureIgnoreCase))
        break; // we found our value
      index++;
    }

    if (index < leftArgs[1].Length && index < leftArgs[0].Length)
    {
      // pick out the active option and check if it has the values plus the names - we need to map into the other structure...
      int count = leftArgs[0].ValueAt(index).Length;
      // The output has one slot per item in the leftArgs[0] row. Ids and units are read from the
      // leftArgs[2] row at the same index, so both rows must line up position by position.
      ArgumentArrayData newBlock = new ArgumentArrayData(count);
      for (int i = 0; i < count; i++)
      {
        // eg for MassTransferCoef data block: catray["Trays"]["MassTransferCoef"]=[matrix with {rVal}]
        //   and                               catray["Discriptor"]["MassTransferCoef"]=[matrix wihtout rVal - only {sVal} with {id}]
        ArgumentRealData rdata = leftArgs[0].ValueAt(index).ValueAt(i) == null ? null : new ArgumentRealData(leftArgs[0].ValueAt(index).ValueAt(i).rVal);
        string units = null;
        if (leftArgs[2].ValueAt(index).ValueAt(i) != null)
          units = leftArgs[2].ValueAt(index).ValueAt(i).sVal;

        string name = leftArgs[2].ValueAt(index).IdAt(i);
        // A slot is filled only when both a value and a units string exist. Otherwise it stays
        // empty. The units are checked but not stored.
        if (rdata != null && units != null)
          newBlock.SetIdAndValue(i, name, rdata);
      }
      result[0] = newBlock;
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
