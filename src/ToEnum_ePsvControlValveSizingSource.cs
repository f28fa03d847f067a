/*
 * Converts a single integer code from the first argument into a sizing-source name and returns it
 * as the only element of the result. Codes 0 to 3 are mapped. A null argument, a null iVal, or any
 * other code leaves the string null before it is wrapped.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnum_ePsvControlValveSizingSource: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("3b899972-3ddf-474a-8721-3795eee6b443")]
    // ********************************************************************************
    // ToEnum_ePsvControlValveSizingSource
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnum_ePsvControlValveSizingSource : ConverterBase
    {
        
        // ========================================================================
        // Public interface to interact with base class
        // ========================================================================
        #region Public Members

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
       
                    int ival = 0;
                    string output = null;
                    // The iVal read only happens when the first argument is non-null.
                    if (leftArgs[0] != null)
                    {
                        if (leftArgs[0].iVal != null)
                        {
                            ival = (int)leftArgs[0].iVal;
                            switch (ival)
                            {
                                // For example, iVal 0 gives "PSVPlus", iVal 3 gives
                                // "VendorSpecific", and iVal 4 gives a null output.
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
                    // Only leftArgs[0] is consulted, and the result always has a single element.
                    return new IArgumentData[1] { new ArgumentStringDataOrDefault(output, "")};

		}

        #endregion

        #region Internal Utilities
       
        #endregion
        
    }

    #endregion
}
