/*
 * Maps a single integer code in the first argument to a regime name and returns it as a
 * one-element argument array. Codes 0 and 1 are known. Anything else, a null argument, or a null
 * iVal leaves the string null before it is wrapped.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnum_ePsvDisengagementRegime: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("066d1d47-0415-4a7c-bddc-3e5cb53d596b")]
    // ********************************************************************************
    // ToEnum_ePsvDisengagementRegime
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnum_ePsvDisengagementRegime : ConverterBase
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
                    // leftArgs must hold at least one element. A null element gives the unmapped
                    // result.
                    if (leftArgs[0] != null)
                    {
                        if (leftArgs[0].iVal != null)
                        {
                            ival = (int)leftArgs[0].iVal;
                            switch (ival)
                            {
                                // For example, iVal 0 gives "Churn-Turbulent", which contains a
                                // hyphen, and iVal 1 gives "Bubbly".
                                case 0:output = "Churn-Turbulent";
                                    break;
                                case 1:output = "Bubbly";
                                    break;
                                default:
                                    break;
                            }
                            
                        }
                    }
                    // Only the first argument is used, and one result is returned.
                    return new IArgumentData[1] { new ArgumentStringDataOrDefault(output, "")};

		}

        #endregion

        #region Internal Utilities
       
        #endregion
        
    }

    #endregion
}
