/*
 * Converts a nested array of orifice enumeration values into a nested array of orifice letter
 * strings with the same outer and inner shape. Each inner element is read as a nullable integer,
 * mapped through a fixed table, and stored with an empty-string default at the same i and j. The
 * table matches the one PsvValveDesignationHelpers.GetFullDesignation uses for its middle part,
 * except that values outside it leave the string null here instead of becoming "*".
 */
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to turn a nested array of orifice enumeration values
    /// into their letter designations.
    /// </summary>
    [System.Runtime.InteropServices.Guid("cca24624-d33c-400c-bc6c-101aee3fe5f4")]
    class PsvIntToEnumArray2DApiDesignation : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);
            //
            // We have a list of lists
            //
            int lmaxSize = leftArgs[0].Values.Count();
            // The outer length follows leftArgs[0], and no other argument is read.
            ArgumentArrayData largOut = new ArgumentArrayData(lmaxSize);
            //
            for (int i = 0; i < lmaxSize; i++)
            {
                // Each outer element must be a non-null array, because its Values is read without
                // a check.
                IArgumentData iArgData = leftArgs[0].Values.ElementAt(i);

                //
                // We have a ArgumentArrayData nested in another ArgumentArrayData
                //
                int ljMaxSize = iArgData.Values.Count();
                ArgumentArrayData lsubOut = new ArgumentArrayData(ljMaxSize);

                for (int j = 0; j < ljMaxSize; j++)
                {
                    int? iEnumVal = null; 
                    string temp = null;

                    if (iArgData.Values.ElementAt(j) != null)
                    {
                        // Keeping iVal as a nullable lets a missing value stay distinct from the
                        // value 0, which maps to "D".
                        iEnumVal = iArgData.Values.ElementAt(j).iVal;
                    }

                    if ( iEnumVal.HasValue )
                    {
                        // The table covers 0 through 13 only and skips the letters I, O and S. For
                        // example, 5 gives "J" and 13 gives "T", while 14 or -1 falls through and
                        // leaves temp null.
                        switch (iEnumVal.GetValueOrDefault())
                        {
                            case 0:
                                temp = "D";
                                break;
                            case 1:
                                temp = "E";
                                break;
                            case 2:
                                temp = "F";
                                break;
                            case 3:
                                temp = "G";
                                break;
                            case 4:
                                temp = "H";
                                break;
                            case 5:
                                temp = "J";
                                break;
                            case 6:
                                temp = "K";
                                break;
                            case 7:
                                temp = "L";
                                break;
                            case 8:
                                temp = "M";
                                break;
                            case 9:
                                temp = "N";
                                break;
                            case 10:
                                temp = "P";
                                break;
                            case 11:
                                temp = "Q";
                                break;
                            case 12:
                                temp = "R";
                                break;
                            case 13:
                                temp = "T";
                                break;
                        }
                    }
                    // Null elements and unmapped values both reach this call with temp still null.
                    lsubOut.SetValue(j, new ArgumentStringDataOrDefault(temp, string.Empty));
                }

                largOut.SetValue(i, lsubOut);
            }

            return new IArgumentData[] { largOut };
        }
    }   // class PsvIntToEnumArray2DApiDesignation
}
