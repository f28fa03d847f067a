/*
 * Converts each integer code in the first argument's value sequence into a temperature-type name
 * and returns all of them as one array argument. Element i of leftArgs[0].Values fills slot i of
 * the new ArgumentArrayData, so order is kept. Codes 0, 1 and 2 are mapped. A null entry, a null
 * iVal, or any other code leaves that slot's string null.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;
using System.Linq;
namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnumArray_ePsvCubicalExpansionTemperatureType: Scalar converter

    /// <summary>
    /// Type.GUID for this class reports this fixed value.
    /// </summary>
    [Guid("92c4ef06-4989-45d5-bd84-3b2b5aa8185c")]
    // ********************************************************************************
    // ToEnumArray_ePsvCubicalExpansionTemperatureType
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnumArray_ePsvCubicalExpansionTemperatureType : ConverterBase
    {
        
        // ========================================================================
        // Public interface to interact with base class
        // ========================================================================
        #region Public Members

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
       
                    // The count is read once, and the loop covers each index from 0 to
                    // numberOfColumns - 1.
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
                                // The cast runs only after both null checks have passed for this
                                // element.
                                ival = (int)leftArgs[0].Values.ElementAt(i).iVal;
                                switch (ival)
                                {
                                    // For example, [2, 0, -1] gives "Manual", "Operating", and a
                                    // null output for -1.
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
                        // A slot is written even when output is null, so positions stay aligned
                        // with the input.
                        argumentArray.SetValue(i, new ArgumentStringDataOrDefault(output, ""));
                    }
                    // The single returned item is the whole converted column.
                    return new IArgumentData[1] { argumentArray};

		}
        #endregion

        #region Internal Utilities
        #endregion
        
    }
    #endregion
}
