/*
 * Turns a sequence of integer material codes in the first argument into an array of valve material
 * name strings of the same length. Each position is read with ElementAt and its iVal is mapped
 * through a five-entry switch. The name is stored at the same index of a new ArgumentArrayData,
 * and that single array is returned. An absent entry, a null iVal, or a code outside 0 to 4 keeps
 * output null for that slot.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;
using System.Linq;
namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnumArray_ePsvApiValveMaterial: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("79f8dda7-fcb8-4218-bf7d-42eb5ebfff46")]
    // ********************************************************************************
    // ToEnumArray_ePsvApiValveMaterial
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnumArray_ePsvApiValveMaterial : ConverterBase
    {
        
        // ========================================================================
        // Public interface to interact with base class
        // ========================================================================
        #region Public Members

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
       
                    // The length comes from this count. ElementAt(i) uses the indexer when Values
                    // is a list; on other sequences it enumerates from the start on every call.
                    int numberOfColumns = leftArgs[0].Values.Count();
                    var argumentArray = new ArgumentArrayData(numberOfColumns);
                    for (int i = 0; i < numberOfColumns; i++)
                    {
                        int ival = 0;
                        string output = null;
                        // Two null checks guard the cast. A null entry and an entry with no iVal
                        // are both passed over with output still null.
                        if (leftArgs[0].Values.ElementAt(i) != null)
                        {
                            if (leftArgs[0].Values.ElementAt(i).iVal != null)
                            {
                                ival = (int)leftArgs[0].Values.ElementAt(i).iVal;
                                switch (ival)
                                {
                                    // For example, the column [0, 4, 7] yields "CarbonSteel",
                                    // "Alloy20", and a null output for 7, which lands in the empty
                                    // default branch.
                                    case 0:output = "CarbonSteel";
                                        break;
                                    case 1:output = "ChromeMoly";
                                        break;
                                    case 2:output = "AusteniticStainless";
                                        break;
                                    case 3:output = "NickelCopper";
                                        break;
                                    case 4:output = "Alloy20";
                                        break;
                                    default:
                                        break;
                                }
                                
                            }
                        }
                        // The wrapper always gets the empty string as its second argument,
                        // whatever output holds.
                        argumentArray.SetValue(i, new ArgumentStringDataOrDefault(output, ""));
                    }
                    return new IArgumentData[1] { argumentArray};

		}
        #endregion

        #region Internal Utilities
        #endregion
        
    }
    #endregion
}
