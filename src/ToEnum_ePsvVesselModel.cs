/*
 * Turns vessel model codes into text labels. The scalar form reads leftArgs[0] directly, and the
 * array form maps every value of leftArgs[0]. Codes 0, 1 and 2 become "Total Boiling", "Wall
 * Boiling" and "Custom". Any other code, a missing iVal or a null argument leaves the label null.
 * Each Convert returns a one-element array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AdsDataMap;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;

namespace BelneLia.Adb.DataModel
{
  [Guid("213c08e4-8a72-407e-9aa2-2a610118d1c1")]
  class ToEnum_ePsvVesselModel : ConverterBase
  {
      public override IArgumentData[] Convert(IArgumentData[] leftArgs)
      {
              CheckDebug(leftArgs);

              int iVal = 0;
              string enumVal = null;
              // Only null is checked here; otherwise the argument is read as a scalar with an
              // optional integer.
              if (leftArgs[0] != null)
              {
                      if (leftArgs[0].iVal.HasValue)
                      {
                              iVal = leftArgs[0].iVal.GetValueOrDefault();
                              switch (iVal)
                              {
                                      case 0:
                                              enumVal = "Total Boiling";
                                              break;
                                      case 1:
                                              enumVal = "Wall Boiling";
                                              break;
                                      case 2:
                                              enumVal = "Custom";
                                              break;
                              }
                      }
              }
                // An unmatched code reaches this point with enumVal still null and is passed with
                // "" to ArgumentStringDataOrDefault.
                return new IArgumentData[] { new ArgumentStringDataOrDefault(enumVal, "") };

        }
  }

  [Guid("fa5d4eb3-5875-45c1-b769-b875ade4a41a")]
  class ToEnumArray_ePsvVesselModel : ConverterBase
  {
      public override IArgumentData[] Convert(IArgumentData[] leftArgs)
      {
              CheckDebug(leftArgs);

              // The output has one slot per value, in the same order; ids are not copied.
              int count = leftArgs[0].Values.Count();
              ArgumentArrayData arrayData = new ArgumentArrayData(count);
              for (int index = 0; index < count; ++index)
              {
                      int iVal = 0;
                      string enumVal = null;
                      // Each element is fetched again with ElementAt, so output position index
                      // matches input position index.
                      if (leftArgs[0].Values.ElementAt(index) != null)
                      {
                              if (leftArgs[0].Values.ElementAt(index).iVal.HasValue)
                              {
                                      iVal = leftArgs[0].Values.ElementAt(index).iVal.GetValueOrDefault();
                                      // For example, iVal 2 gives "Custom", while iVal 5 falls
                                      // through with a null label.
                                      switch (iVal)
                                      {
                                              case 0:
                                                      enumVal = "Total Boiling";
                                                      break;
                                              case 1:
                                                      enumVal = "Wall Boiling";
                                                      break;
                                              case 2:
                                                      enumVal = "Custom";
                                                      break;
                                      }
                              }
                      }
                      arrayData.SetValue(index, new ArgumentStringDataOrDefault(enumVal, ""));
              }
              return new IArgumentData[] { arrayData };

      }
  }
}
