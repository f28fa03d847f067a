/*
 * Converts tube rupture direction codes to text labels. One class handles a single argument and
 * the other maps an array element by element. Both use the same table: 0 gives "Shell into Tube"
 * and 1 gives "Tube into Shell". Neither class defines ConvertBack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AdsDataMap;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;

namespace BelneLia.Adb.DataModel
{
  [Guid("9fd650f7-b846-4608-82aa-09bc286d7637")]
  class ToEnum_ePsvTubeRuptureDirection : ConverterBase
  {
      public override IArgumentData[] Convert(IArgumentData[] leftArgs)
      {
              CheckDebug(leftArgs);

              int iVal = 0;
              string enumVal = null;
              // Reads leftArgs[0] itself as a scalar. A null argument, a missing iVal or a code
              // other than 0 or 1 leaves enumVal null, which goes to ArgumentStringDataOrDefault
              // with "" as its second argument.
              if (leftArgs[0] != null)
              {
                      if (leftArgs[0].iVal.HasValue)
                      {
                              iVal = leftArgs[0].iVal.GetValueOrDefault();
                              switch (iVal)
                              {
                                      case 0:
                                              enumVal = "Shell into Tube";
                                              break;
                                      case 1:
                                              enumVal = "Tube into Shell";
                                              break;
                              }
                      }
              }
              // The single label is wrapped in a one-element result array.
              return new IArgumentData[] { new ArgumentStringDataOrDefault(enumVal, "") };

      }
  }

  [Guid("480a52f7-5f81-4f8e-a0f6-6e1d3dab6eac")]
  class ToEnumArray_ePsvTubeRuptureDirection : ConverterBase
  {
      public override IArgumentData[] Convert(IArgumentData[] leftArgs)
      {
              CheckDebug(leftArgs);

              // The output has one slot per value of leftArgs[0]; only values are set, and ids are
              // left alone.
              int count = leftArgs[0].Values.Count();
              ArgumentArrayData arrayData = new ArgumentArrayData(count);
              for (int index = 0; index < count; ++index)
              {
                      int iVal = 0;
                      string enumVal = null;
                      // Each element follows the same rule as the scalar class: iVal 0 gives
                      // "Shell into Tube", and anything unmatched gives a null label.
                      if (leftArgs[0].Values.ElementAt(index) != null)
                      {
                              if (leftArgs[0].Values.ElementAt(index).iVal.HasValue)
                              {
                                      iVal = leftArgs[0].Values.ElementAt(index).iVal.GetValueOrDefault();
                                      switch (iVal)
                                      {
                                              case 0:
                                                      enumVal = "Shell into Tube";
                                                      break;
                                              case 1:
                                                      enumVal = "Tube into Shell";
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
