/*
 * Maps each integer code in the first argument's value sequence to a control valve maker name and
 * returns the names as one array argument. The loop keeps positions: slot i of the
 * ArgumentArrayData is filled from element i of leftArgs[0].Values. Codes 1 to 6 are mapped. Every
 * other code, a missing entry, or a null iVal leaves that slot's string null.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;
using System.Linq;
namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnumArray_ePsvControlValveMaker: Scalar converter

    /// <summary>
    /// Type.GUID for this converter class reports this fixed value.
    /// </summary>
    [Guid("a02f0c99-50d2-47b9-83b7-d7da9bf2dc7c")]
    // ********************************************************************************
    // ToEnumArray_ePsvControlValveMaker
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnumArray_ePsvControlValveMaker : ConverterBase
    {
        
        // ========================================================================
        // Public interface to interact with base class
        // ========================================================================
        #region Public Members

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
       
                    // The output length is fixed from this count before the loop, and SetValue is
                    // called once for each index from 0 to numberOfColumns - 1.
                    int numberOfColumns = leftArgs[0].Values.Count();
                    var argumentArray = new ArgumentArrayData(numberOfColumns);
                    for (int i = 0; i < numberOfColumns; i++)
                    {
                        int ival = 0;
                        string output = null;
                        if (leftArgs[0].Values.ElementAt(i) != null)
                        {
                            if (leftArgs[0].Values.ElementAt(i).iVal != null)
                            {
                                // This table starts at 1, not 0. A code of 0 matches no case and
                                // ends up the same as an unknown code.
                                ival = (int)leftArgs[0].Values.ElementAt(i).iVal;
                                switch (ival)
                                {
                                    // For example, [1, 0, 6] becomes "Masoneilan", a null output,
                                    // and "CCIDrag".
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
                        argumentArray.SetValue(i, new ArgumentStringDataOrDefault(output, ""));
                    }
                    // The caller gets a one-element array whose only item holds every converted
                    // slot.
                    return new IArgumentData[1] { argumentArray};

		}
        #endregion

        #region Internal Utilities
        #endregion
        
    }
    #endregion
}
