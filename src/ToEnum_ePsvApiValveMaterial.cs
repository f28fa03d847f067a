/*
 * Maps one integer code from the first argument to a valve material name and returns it as the
 * only element of the result. Codes 0 to 4 are known. A null argument, a null iVal, or any other
 * code leaves the string null before it is wrapped.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnum_ePsvApiValveMaterial: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("538ef5ad-9575-475e-aea0-56189e442dfe")]
    // ********************************************************************************
    // ToEnum_ePsvApiValveMaterial
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnum_ePsvApiValveMaterial : ConverterBase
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
                    // Both the argument and its iVal are checked before the cast, so neither being
                    // null reaches the switch.
                    if (leftArgs[0] != null)
                    {
                        if (leftArgs[0].iVal != null)
                        {
                            ival = (int)leftArgs[0].iVal;
                            switch (ival)
                            {
                                // For example, iVal 2 gives "AusteniticStainless". iVal 5 hits the
                                // default branch and output stays null.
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
                    // The single result is built the same way whether or not a name was found.
                    return new IArgumentData[1] { new ArgumentStringDataOrDefault(output, "")};

		}

        #endregion

        #region Internal Utilities
       
        #endregion
        
    }

    #endregion
}
