/*
 * Converts one integer scenario code from the first argument into a scenario name string and
 * returns it as the only element of the result array. Convert checks that leftArgs[0] and its iVal
 * are non-null, casts the code, and looks it up in a 26-case switch covering 0 to 25. A null
 * argument, a null iVal, or a code outside that range leaves the string null. That null, like a
 * mapped name, is then wrapped with the empty string as the second argument.
 */
using System;
using AdsDataMap;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsBaseClass = AdsDataMap;

namespace BelneLia.Adb.DataModel
{
    #region Class: ToEnum_ePsvEmergScenarioType: Scalar converter

    /// <summary>
    /// Type.GUID for this converter class reports this fixed value.
    /// </summary>
    [Guid("07681d5a-9b58-4c2e-a132-87f01bffe50e")]
    // ********************************************************************************
    // ToEnum_ePsvEmergScenarioType
    //
    // Generated Code: DO NOT MODIFY!
    // 
    // ********************************************************************************
    internal class ToEnum_ePsvEmergScenarioType : ConverterBase
    {
        
        // ========================================================================
        // Public interface to interact with base class
        // ========================================================================
        #region Public Members

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            // Runs before the argument is read. leftArgs must contain at least one element,
            // because [0] is read without a length check.
            CheckDebug(leftArgs);
       
                    int ival = 0;
                    string output = null;
                    // A null first argument skips the lookup and produces the same result as an
                    // unknown code.
                    if (leftArgs[0] != null)
                    {
                        if (leftArgs[0].iVal != null)
                        {
                            // Reached only after both null checks, so the cast always receives a
                            // non-null iVal.
                            ival = (int)leftArgs[0].iVal;
                            switch (ival)
                            {
                                // The case order follows the alphabetical order of the names, and
                                // words are joined with underscores. For example, iVal 5 gives
                                // "Blocked_Out
                                case 0:output = "Abnormal_Flow_through_Valve";
                                    break;
                                case 1:output = "Abnormal_Heat_or_Vapor_Input";
                                    break;
                                case 2:output = "Accidental_Mixing";
                                    break;
                                case 3:output = "Accumulation_of_Non_Condensables";
                                    break;
                                case 4:output = "Blocked_In_Fired_Heater";
                                    break;
                                case 5:output = "Blocked_Outlet";
                                    break;
                                case 6:output = "Chemical_Reaction";
                                    break;
                                case 7:output = "Cold_Side_of_Exchanger_Blocked";
                                    break;
                                case 8:output = "Control_Valve_Failure";
                                    break;
                                case 9:output = "Coolant_Failure";
                                    break;
                                // Codes 9 and 10 are distinct: 10 gives "Cooling_Water_Failure",
                                // while 9 gives "Coolant_Failure".
                                case 10:output = "Cooling_Water_Failure";
                                    break;
                                case 11:output = "Exch_Tube_Rupture";
                                    break;
                                case 12:output = "Failure_of_Automatic_Controls";
                                    break;
                                case 13:output = "Fan_Failure";
                                    break;
                                case 14:output = "Fire";
                                    break;
                                case 15:output = "General_Power_Failure";
                                    break;
                                case 16:output = "Inadvertent_Loss_of_Segregation";
                                    break;
                                case 17:output = "Local_Power_Failure";
                                    break;
                                case 18:output = "Loss_of_Absorbent";
                                    break;
                                case 19:output = "Loss_of_Heat";
                                    break;
                                case 20:output = "Overfilling";
                                    break;
                                case 21:output = "Pressure_Surge_or_Internal_Explosion";
                                    break;
                                case 22:output = "Reflux_Failure";
                                    break;
                                case 23:output = "Reflux_Failure_in_Side_Stream";
                                    break;
                                case 24:output = "Thermal_Expansion";
                                    break;
                                // Code 25 is the highest mapped value. A code of 26 or above, or
                                // any negative code, takes the default branch and leaves output
                                // null.
                                case 25:output = "User_Defined";
                                    break;
                                default:
                                    break;
                            }
                            
                        }
                    }
                    // Exactly one result is returned, whatever the input. Arguments after index 0
                    // are never read.
                    return new IArgumentData[1] { new ArgumentStringDataOrDefault(output, "")};

		}

        #endregion

        #region Internal Utilities
       
        #endregion
        
    }

    #endregion
}
