/*
 * Converts one integer code from the first argument into a temperature-type name and returns it as
 * the only element of the result. Codes 0, 1 and 2 are mapped. A null argument, a null iVal, or
 * any other code leaves the string null before it is wrapped.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnum_ePsvCubicalExpansionTemperatureType: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("5a79d4ec-db6b-4474-8309-5111b7a99658")]
    // ********************************************************************************
    // ToEnum_ePsvCubicalExpansionTemperatureType
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnum_ePsvCubicalExpansionTemperatureType : ConverterBase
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
                    // Both null checks must pass before the cast, so a missing value never reaches
                    // the switch.
                    if (leftArgs[0] != null)
                    {
                        if (leftArgs[0].iVal != null)
                        {
                            ival = (int)leftArgs[0].iVal;
                            switch (ival)
                            {
                                // For example, iVal 1 gives "Relief", iVal 2 gives "Manual", and
                                // iVal 3 gives a null output.
                                case 0:output = "Operating";
                                    break;
                                case 1:output = "Relief";
                                    break;
                                case 2:output = "Manual";
                                    break;
                                default:
                                    break;
                            }
                            
                        }
                    }
                    // Exactly one result is returned, whatever the input.
                    return new IArgumentData[1] { new ArgumentStringDataOrDefault(output, "")};

		}

        #endregion

        #region Internal Utilities
       
        #endregion
        
    }

    #endregion
}
