/*
 * Converts a single integer code in the first argument into a one-letter designation string,
 * returned as a one-element argument array. It reads iVal directly from leftArgs[0] rather than
 * from a Values sequence. A null argument, a null iVal, or a code outside 0 to 13 leaves the
 * string null before it is wrapped.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnum_ePsvApiDesignation: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("44aa6e84-6901-4885-917e-34a4fcc47e59")]
    // ********************************************************************************
    // ToEnum_ePsvApiDesignation
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnum_ePsvApiDesignation : ConverterBase
    {
        
        // ========================================================================
        // Public interface to interact with base class
        // ========================================================================
        #region Public Members

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            // Runs before the argument is read. leftArgs must still contain an element, because
            // [0] is read without a length check.
            CheckDebug(leftArgs);
       
                    int ival = 0;
                    string output = null;
                    // A null first argument skips the lookup and gives the same result as an
                    // unknown code.
                    if (leftArgs[0] != null)
                    {
                        if (leftArgs[0].iVal != null)
                        {
                            // Reached only when iVal is non-null.
                            ival = (int)leftArgs[0].iVal;
                            switch (ival)
                            {
                                // The letters do not run in order. For example, iVal 9 gives "N"
                                // and iVal 10 gives "P", with no letter produced in between. iVal
                                // 14 matches no case.
                                case 0:output = "D";
                                    break;
                                case 1:output = "E";
                                    break;
                                case 2:output = "F";
                                    break;
                                case 3:output = "G";
                                    break;
                                case 4:output = "H";
                                    break;
                                case 5:output = "J";
                                    break;
                                case 6:output = "K";
                                    break;
                                case 7:output = "L";
                                    break;
                                case 8:output = "M";
                                    break;
                                case 9:output = "N";
                                    break;
                                case 10:output = "P";
                                    break;
                                case 11:output = "Q";
                                    break;
                                case 12:output = "R";
                                    break;
                                case 13:output = "T";
                                    break;
                                default:
                                    break;
                            }
                            
                        }
                    }
                    // Exactly one result is returned, wrapped with the empty string as its second
                    // argument.
                    return new IArgumentData[1] { new ArgumentStringDataOrDefault(output, "")};

		}

        #endregion

        #region Internal Utilities
       
        #endregion
        
    }

    #endregion
}
