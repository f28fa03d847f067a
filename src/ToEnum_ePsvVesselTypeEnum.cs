/*
 * Maps vessel type codes to text labels, both for a single argument and for every value of an
 * array argument. The table has four entries: 0 "Horizontal", 1 "Vertical_BotHead", 2
 * "Vertical_NoBotHead" and 3 "Sphere". A null argument, an absent iVal or any other code leaves
 * the label null. Both Convert methods call CheckDebug first and return their result as a
 * one-element array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AdsDataMap;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;

namespace BelneLia.Adb.DataModel
{
  [Guid("ba8212e7-d78e-47ec-a232-ab09a9a06f97")]
  class ToEnum_ePsvVesselTypeEnum : ConverterBase
  {
      public override IArgumentData[] Convert(IArgumentData[] leftArgs)
      {
              CheckDebug(leftArgs);

              int iVal = 0;
              string enumVal = null;
              // The scalar form treats leftArgs[0] as the value itself, not as a list.
              if (leftArgs[0] != null)
              {
                      if (leftArgs[0].iVal.HasValue)
                      {
                              iVal = leftArgs[0].iVal.GetValueOrDefault();
                              // For example, iVal 3 gives "Sphere", while -1 or 4 match no case.
                              switch (iVal)
                              {
                                      case 0:
                                              enumVal = "Horizontal";
                                              break;
                                      case 1:
                                              enumVal = "Vertical_BotHead";
                                              break;
                                      case 2:
                                              enumVal = "Vertical_NoBotHead";
                                              break;
                                      case 3:
                                              enumVal = "Sphere";
                                              break;
                              }
                      }
              }
                // An unmatched or missing code is passed on as null, with "" as the second
                // argument of ArgumentStringDataOrDefault.
                return new IArgumentData[] { new ArgumentStringDataOrDefault(enumVal, "") };

        }
  }

  [Guid("c1d73b71-8a35-40e2-8104-c8a6521848f1")]
  class ToEnumArray_ePsvVesselTypeEnum : ConverterBase
  {
      public override IArgumentData[] Convert(IArgumentData[] leftArgs)
      {
              CheckDebug(leftArgs);

              // The array form sizes its output by the number of values in leftArgs[0].
              int count = leftArgs[0].Values.Count();
              ArgumentArrayData arrayData = new ArgumentArrayData(count);
              for (int index = 0; index < count; ++index)
              {
                      int iVal = 0;
                      string enumVal = null;
                      // A null element, or one without iVal, keeps enumVal null, the same as an
                      // unknown code.
                      if (leftArgs[0].Values.ElementAt(index) != null)
                      {
                              if (leftArgs[0].Values.ElementAt(index).iVal.HasValue)
                              {
                                      iVal = leftArgs[0].Values.ElementAt(index).iVal.GetValueOrDefault();
                                      switch (iVal)
                                      {
                                              case 0:
                                                      enumVal = "Horizontal";
                                                      break;
                                              case 1:
                                                      enumVal = "Vertical_BotHead";
                                                      break;
                                              case 2:
                                                      enumVal = "Vertical_NoBotHead";
                                                      break;
                                              case 3:
                                                      enumVal = "Sphere";
                                                      break;
                                      }
                              }
                      }
                      // Every position gets a label object, whether or not the label is null; no
                      // ids are set on the output array.
                      arrayData.SetValue(index, new ArgumentStringDataOrDefault(enumVal, ""));
              }
                return new IArgumentData[] { arrayData };

    }
  }
}
