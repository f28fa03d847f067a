/*
 * Converts a column of integer codes into a column of sizing-source names of the same length. Each
 * element of leftArgs[0].Values has its iVal looked up in a four-case switch. The result goes into
 * the matching slot of a new ArgumentArrayData, which is returned alone. A null element, a null
 * iVal, or a code outside 0 to 3 leaves that slot's string null.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;
using System.Linq;
namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnumArray_ePsvControlValveSizingSource: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("807d41c7-d98d-4c67-bbb6-476496a9d6db")]
    // ********************************************************************************
    // ToEnumArray_ePsvControlValveSizingSource
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnumArray_ePsvControlValveSizingSource : ConverterBase
    {
        
        // ========================================================================
        // Public interface to interact with base class
        // ========================================================================
        #region Public Members

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            // Called before the first argument is read. leftArgs needs at least one element for
            // the index below.
            CheckDebug(leftArgs);
       
                    int numberOfColumns = leftArgs[0].Values.Count();
                    var argumentArray = new ArgumentArrayData(numberOfColumns);
                    for (int i = 0; i < numberOfColumns; i++)
                    {
                        int ival = 0;
                        string output = null;
                        // A null element is skipped without touching iVal, which would otherwise
                        // throw a NullReferenceException.
                        if (leftArgs[0].Values.ElementAt(i) != null)
                        {
                            if (leftArgs[0].Values.ElementAt(i).iVal != null)
                            {
                                ival = (int)leftArgs[0].Values.ElementAt(i).iVal;
                                switch (ival)
                                {
                                    // For example, [3, 2, null] gives "VendorSpecific", "ISA", and
                                    // a null output for the third slot.
                                    case 0:output = "PSVPlus";
                                        break;
                                    case 1:output = "Universal";
                                        break;
                                    case 2:output = "ISA";
                                        break;
                                    case 3:output = "VendorSpecific";
                                        break;
                                    default:
                                        break;
                                }
                                
                            }
                        }
                        // Every index gets a value, mapped or not, so the result has no unset
                        // slots.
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
