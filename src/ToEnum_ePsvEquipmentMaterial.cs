/*
 * Maps one integer code from the first argument to an equipment material name and returns it as a
 * one-element argument array. Codes 0 to 5 are known. A null argument, a null iVal, or any other
 * code leaves the string null before it is wrapped.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnum_ePsvEquipmentMaterial: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("e291f1fa-44e9-4065-97e3-aa1983d7451f")]
    // ********************************************************************************
    // ToEnum_ePsvEquipmentMaterial
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnum_ePsvEquipmentMaterial : ConverterBase
    {
        
        // ========================================================================
        // Public interface to interact with base class
        // ========================================================================
        #region Public Members

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            // Called before the argument is read. leftArgs needs at least one element for the
            // index below.
            CheckDebug(leftArgs);
       
                    int ival = 0;
                    string output = null;
                    // A null first argument or a null iVal skips the switch, leaving output null.
                    if (leftArgs[0] != null)
                    {
                        if (leftArgs[0].iVal != null)
                        {
                            ival = (int)leftArgs[0].iVal;
                            switch (ival)
                            {
                                // For example, iVal 0 gives "Aluminum", iVal 5 gives
                                // "HastelloyC276", and iVal 6 falls to the default branch with
                                // output null.
                                case 0:output = "Aluminum";
                                    break;
                                case 1:output = "NickelAlloy";
                                    break;
                                case 2:output = "MonelAlloy";
                                    break;
                                case 3:output = "InconelAlloy";
                                    break;
                                case 4:output = "Stainless316";
                                    break;
                                case 5:output = "HastelloyC276";
                                    break;
                                default:
                                    break;
                            }
                            
                        }
                    }
                    // The result always has one element, wrapped with the empty string as the
                    // second argument.
                    return new IArgumentData[1] { new ArgumentStringDataOrDefault(output, "")};

		}

        #endregion

        #region Internal Utilities
       
        #endregion
        
    }

    #endregion
}
