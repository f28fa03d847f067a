/*
 * Maps one integer code from the first argument to a control valve maker name and returns it as a
 * one-element argument array. Only codes 1 to 6 are mapped. A null argument, a null iVal, code 0,
 * or any other code leaves the string null before it is wrapped.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnum_ePsvControlValveMaker: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("53246814-b71e-4ef2-b6bf-65ee866867f4")]
    // ********************************************************************************
    // ToEnum_ePsvControlValveMaker
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnum_ePsvControlValveMaker : ConverterBase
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
                    // leftArgs needs at least one element. A null element is tolerated and simply
                    // gives an unmapped result.
                    if (leftArgs[0] != null)
                    {
                        if (leftArgs[0].iVal != null)
                        {
                            ival = (int)leftArgs[0].iVal;
                            // There is no case 0, so a zero code is treated like any unknown
                            // value.
                            switch (ival)
                            {
                                // For example, iVal 3 gives "Fisher", iVal 6 gives "CCIDrag", and
                                // iVal 7 gives a null output.
                                case 1:output = "Masoneilan";
                                    break;
                                case 2:output = "Mokveld";
                                    break;
                                case 3:output = "Fisher";
                                    break;
                                case 4:output = "Introl";
                                    break;
                                case 5:output = "Valtek";
                                    break;
                                case 6:output = "CCIDrag";
                                    break;
                                default:
                                    break;
                            }
                            
                        }
                    }
                    // Always returns exactly one element, with the empty string passed as the
                    // second argument.
                    return new IArgumentData[1] { new ArgumentStringDataOrDefault(output, "")};

		}

        #endregion

        #region Internal Utilities
       
        #endregion
        
    }

    #endregion
}
