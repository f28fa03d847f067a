/*
 * Converts a column of integer codes taken from the first argument into a column of single-letter
 * designation strings of the same length. Convert walks leftArgs[0].Values by index and looks up
 * each entry's iVal in a fixed switch table. It writes the result into the same position of a new
 * ArgumentArrayData and returns that array as the only element of the result. A missing entry, a
 * null iVal, or a code outside 0 to 13 each leave that slot's string null before it is wrapped.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;
using System.Linq;
namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnumArray_ePsvApiDesignation: Scalar converter

    /// <summary>
    /// Type.GUID for this converter class reports this fixed value, which is set through
    /// System.Runtime.InteropServices.
    /// </summary>
    [Guid("6b4bbb25-fc82-4f91-9858-591505d678a1")]
    // ********************************************************************************
    // ToEnumArray_ePsvApiDesignation
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnumArray_ePsvApiDesignation : ConverterBase
    {
        
        // ========================================================================
        // Public interface to interact with base class
        // ========================================================================
        #region Public Members

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            // Runs before any argument is read. leftArgs must hold at least one element, because
            // index 0 is used below without a length check.
            CheckDebug(leftArgs);
       
                    // Count() is taken once, so the output array has exactly as many slots as the
                    // input sequence. An empty sequence gives an empty array and the loop never
                    // runs.
                    int numberOfColumns = leftArgs[0].Values.Count();
                    var argumentArray = new ArgumentArrayData(numberOfColumns);
                    for (int i = 0; i < numberOfColumns; i++)
                    {
                        // Both locals are reset on every pass, so a value from one slot cannot
                        // carry over into the next.
                        int ival = 0;
                        string output = null;
                        if (leftArgs[0].Values.ElementAt(i) != null)
                        {
                            if (leftArgs[0].Values.ElementAt(i).iVal != null)
                            {
                                ival = (int)leftArgs[0].Values.ElementAt(i).iVal;
                                switch (ival)
                                {
                                    // The codes run 0 to 13 without gaps, but the letters do not
                                    // run in order. Code 5 gives "J" right after code 4's "H", and
                                    // code 13 gives "T" after code 12's "R". For example, [0,
                                    // null, 13, 14] gives "D", null, "T", null.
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
                        // Slot i of the output always matches slot i of the input, even when
                        // output is null, so positions line up with the source column.
                        argumentArray.SetValue(i, new ArgumentStringDataOrDefault(output, ""));
                    }
                    // Only one result is produced. Any arguments after leftArgs[0] are never read.
                    return new IArgumentData[1] { argumentArray};

		}
        #endregion

        #region Internal Utilities
        #endregion
        
    }
    #endregion
}
