using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;
using System.Linq;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter Helper methods for full valve designation.
    /// </summary>
    static class PsvValveDesignationHelpers
    {
        /// <summary>
        /// sub method used by PsvFullValveDesignation converter
        /// </summary>
        /// <param name="inFlange">Inlet flange size</param>
        /// <param name="orifice">Orifice</param>
        /// <param name="outFlange">Outlet flange size</param>
        /// <returns></returns>
        internal static string GetFullDesignation(double inFlange, int orifice, double outFlange)
        {
            // CAUTION! Do not translate the string in this method as 
            // it would cause fails in case of other language 
            string ret = null;
            string temp = null;

            // The result is always three parts joined by single spaces: inlet, orifice letter and
            // outlet. For example, 0.0508 m, orifice 3 and 0.0762 m give "2 G 3". With NaN, -1 and
            // NaN every part is blank or "*", giving " * ".
            if (!double.IsNaN(inFlange))
            {
                temp = _GetFormattedFlangeSizeInInches(inFlange);
            }
            else
            {
                temp = "";
            }

            ret = temp;

            //Value None is deleted from enum 
            switch (orifice)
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
                default:
                    temp = "*";
                    break;
            }
            ret = ret + " " + temp;


            if (!double.IsNaN(outFlange))
            {
                temp = _GetFormattedFlangeSizeInInches(outFlange);
            }        
            else
            {
                temp = "";
            }
            ret = ret + " " + temp;

            return ret;

        }

        // CAUTION! Do not translate the strings in this method as 
        // it would cause fails in case of other language
        static string _GetFormattedFlangeSizeInInches(double inMeters)
        {
            string ret;
            // There are 0.0254 m per inch, so 0.0381 m becomes 1.5 in.
            double sizeInches = inMeters / 0.0254; //in inches
            double intPart = Math.Truncate(sizeInches);
            // Rounding to four decimals lets floating-point noise such as 0.49999999 match 0.5
            // exactly.
            decimal fraction = Math.Round((decimal)(sizeInches - intPart), 4);
            string fractionString = string.Empty;
            bool appendFraction = fraction != 0.0m;
            if (fraction == 0.75m)
            {
                fractionString = "3/4";
            }
            else if (fraction == 0.5m)
            {
                fractionString = "1/2";
            }
            else if (fraction == 0.25m)
            {
                fractionString = "1/4";
            }
            else if (fraction != 0.0m)
            {
                // Any other fraction, including one that rounds to 1.0000, falls back to the G6
                // decimal below. For example, 0.1875 in prints "0.1875" and 1.99999999 prints "2".
                appendFraction = false;
            }
            if (appendFraction)
            {
                // A whole part of zero is dropped, so 0.25 in prints "1/4", while 1.5 in prints "1
                // 1/2".
                ret = (intPart > 0 ? ((int)intPart).ToString() + " " : "") + fractionString;
            }
            else
            {
                // Whole sizes print without decimals, so 2.0 prints "2".
                ret = string.Format("{0:G6}", sizeInches);
            }
            return ret;
        }

    }
}
