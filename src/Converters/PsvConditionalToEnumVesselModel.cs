/*
 * Turns a vessel model enumeration into its label, but only when the first argument's integer
 * equals 1. A null first argument or any other value yields a null label, which is returned with
 * an empty-string default as the single output. This is the scalar form of
 * PsvConditionalToEnumVesselModelArray, except that the gate here is the integer 1 rather than a
 * true boolean.
 */
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;
using System.Collections.Generic;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to test the vessel configuration of the first input and then return an enumeration
    /// based on a second value.
    /// </summary>
    [System.Runtime.InteropServices.Guid("3babb94a-2eae-418d-b0eb-e068aaff461d")]
    class PsvConditionalToEnumVesselModel : ConverterBase {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs) {
            CheckDebug(leftArgs);

            int vesselModelEnumVal = 0;
            string temp = null;
            if (leftArgs[0] != null) {
                if (leftArgs[0].iVal.GetValueOrDefault() == 1) {
                    if (leftArgs[1] != null) {
                        if (leftArgs[1].iVal.HasValue) {
                            vesselModelEnumVal = leftArgs[1].iVal.GetValueOrDefault();
                            // Only values 0 to 2 map to labels. For example, 3 falls through the
                            // switch and leaves temp null.
                            switch (vesselModelEnumVal) {
                                case 0:
                                    temp = "Total Boiling";
                                    break;
                                case 1:
                                    temp = "Wall Boiling";
                                    break;
                                case 2:
                                    temp = "Custom";
                                    break;
                            }
                        }
                    }
                }
            }
            return new IArgumentData[] { new ArgumentStringDataOrDefault( temp, string.Empty) };
        }
    }   // class PsvConditionalToEnumVesselModel
}
