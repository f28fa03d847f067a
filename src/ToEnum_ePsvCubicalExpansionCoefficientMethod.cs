/*
 * Maps one integer code from the first argument to a coefficient-method name, returned as a
 * one-element argument array. Only 0 and 1 are known. Any other code, a null argument, or a null
 * iVal leaves the string null before it is wrapped.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnum_ePsvCubicalExpansionCoefficientMethod: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("285985ad-0498-4d51-b265-48d7a2e7fcab")]
    // ********************************************************************************
    // ToEnum_ePsvCubicalExpansionCoefficientMethod
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnum_ePsvCubicalExpansionCoefficientMethod : ConverterBase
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
                    // A null first argument skips straight to the return with output still null.
                    if (leftArgs[0] != null)
                    {
                        if (leftArgs[0].iVal != null)
                        {
                            ival = (int)leftArgs[0].iVal;
                            switch (ival)
                            {
                                // For example, iVal 0 gives "Specified", iVal 1 gives "Equation",
                                // and iVal 2 gives a null output.
                                case 0:output = "Specified";
                                    break;
                                case 1:output = "Equation";
                                    break;
                                default:
                                    break;
                            }
                            
                        }
                    }
                    // Exactly one result is returned, with the empty string as the wrapper's
                    // second argument.
                    return new IArgumentData[1] { new ArgumentStringDataOrDefault(output, "")};

		}

        #endregion

        #region Internal Utilities
       
        #endregion
        
    }

    #endregion
}
