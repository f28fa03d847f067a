/*
 * Turns integer codes held in IArgumentData values into fixed text labels, with one ConverterBase
 * subclass per code set. Single-value classes read leftArgs[0].iVal, pick a label in a switch and
 * return a one-element array holding an ArgumentStringDataOrDefault. Array classes do the same for
 * each item of leftArgs[0].Values and return one ArgumentArrayData of equal length. Each Convert
 * first passes the arguments to CheckDebug, and only leftArgs[0] is read. A missing value or a
 * code with no case yields a null label, which is paired with string.Empty as the second
 * constructor argument; the classes share no state.
 */
using System;


using BelneLia.Adb.Interfaces;


using AdsDataMap;
using System.Linq;

#pragma warning disable CS1591

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// Maps each element of a sequence of process-data-source codes to a label: 0 "Reference", 1
    /// "Calculated", 2 "Specified". The Guid attribute fixes the value Type.GUID reports for this
    /// class, so anything that locates the converter by that GUID would stop matching if it were
    /// edited.
    /// </summary>
    [System.Runtime.InteropServices.Guid("c685c9ed-18cf-4535-b1b8-e9204c58922c")]
    internal class ToEnumArray_ePsvProcessDataSource : ConverterBase 
    { 
        /// <summary>
        /// Needs leftArgs to hold at least one entry whose Values is not null. Unlike the
        /// single-value converters, this one does not null-check leftArgs[0] itself.
        /// </summary>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            // Runs before any argument is read, so CheckDebug sees the input exactly as the caller
            // passed it.
            CheckDebug(leftArgs);

    // Count() fixes the output length up front, and each slot of the result matches the element at
    // the same index in the input. An empty Values sequence gives an empty ArgumentArrayData, and
    // the loop never runs.
    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        // Starting at 0 does not select case 0. The switch only runs after iVal has been read, so
        // an element with no value ends with a null label, not "Reference".
        int ctrl_ProcessDataSource = 0;
        string rcProcessDataSource = null;
        // A null element is not an error. The code skips ahead to SetValue with a null label,
        // which keeps the slot filled and the positions aligned with the input.
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // Codes outside 0..2 match no case and leave the label null. For example, Values
                // of [1, null element, 5] gives the labels ["Calculated", null, null], each
                // wrapped with string.Empty.
                ctrl_ProcessDataSource = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_ProcessDataSource)
                {
                    case 0:
                        rcProcessDataSource = "Reference";
                        break;
                    case 1:
                        rcProcessDataSource = "Calculated";
                        break;
                    case 2:
                        rcProcessDataSource = "Specified";
                        break;
                }
            }
        }
        // Every index is written, including those with no recognised code, so the result has no
        // unset positions.
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcProcessDataSource, string.Empty));
    }
    // The single ArgumentArrayData is wrapped in a one-element array because Convert returns
    // IArgumentData[].
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts one PSV type code: 0 "Conventional", 1 "Bellows", 2 "Pilot-Op". The hyphen in
    /// "Pilot-Op" is part of the emitted text, so any exact string comparison downstream must
    /// include it.
    /// </summary>
    [System.Runtime.InteropServices.Guid("a8f3960a-97b7-455a-b68e-c47d0f2acd61")]
    internal class ToEnum_ePsvPsvType : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_PsvType = 0;
    string rcPsvType = null;
    // A null leftArgs[0] or a null iVal falls through to a null label instead of throwing.
    // leftArgs itself must still be non-null and hold at least one entry.
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, iVal 2 gives "Pilot-Op", while 3 or -1 matches no case and leaves
            // rcPsvType null.
            ctrl_PsvType = (int)leftArgs[0].iVal;
            switch (ctrl_PsvType)
            {
                case 0:
                    rcPsvType = "Conventional";
                    break;
                case 1:
                    rcPsvType = "Bellows";
                    break;
                case 2:
                    rcPsvType = "Pilot-Op";
                    break;
            }
        }
    }
    // Returns exactly one result even when no code matched, so callers can always index element 0.
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcPsvType, string.Empty) };

        }
    }

    /// <summary>
    /// Array form of the PSV type mapping. Its switch is a separate copy of the one in
    /// ToEnum_ePsvPsvType, so editing one table does not change the other.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9e78ecf6-3696-4da6-8346-4cd214b5bdee")]
    internal class ToEnumArray_ePsvPsvType : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    // The output size equals the input count, and an empty input returns an empty array.
    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        int ctrl_PsvType = 0;
        string rcPsvType = null;
        // A null element or a null iVal gives a null label at that index; the loop does not stop.
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // For example, Values of [0, 2] gives ["Conventional", "Pilot-Op"] in the same
                // order.
                ctrl_PsvType = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_PsvType)
                {
                    case 0:
                        rcPsvType = "Conventional";
                        break;
                    case 1:
                        rcPsvType = "Bellows";
                        break;
                    case 2:
                        rcPsvType = "Pilot-Op";
                        break;
                }
            }
        }
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcPsvType, string.Empty));
    }
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts one relief load calculation code, 0 through 6, from "Trivial" to
    /// "ThermalExpansion". Each label is tied to its explicit case number, not to its position, so
    /// reordering the cases changes nothing, but renumbering a case changes which stored value
    /// yields it.
    /// </summary>
    [System.Runtime.InteropServices.Guid("abf4efa7-2b1a-4a99-8eec-0c9bc0b2ba7d")]
    internal class ToEnum_ePsvReliefLoadCalculationType : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_Relief = 0;
    string rcRelief = null;
    // A missing argument or value leaves rcRelief null, which is the same outcome as an unknown
    // code.
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, 3 gives "TubeRupture", while 7 is past the last case and gives null.
            ctrl_Relief = (int)leftArgs[0].iVal;
            switch (ctrl_Relief)
            {
                case 0:
                    rcRelief = "Trivial";
                    break;
                case 1:
                    rcRelief = "ControlValveFailure";
                    break;
                case 2:
                    rcRelief = "FanFailure";
                    break;
                case 3:
                    rcRelief = "TubeRupture";
                    break;
                case 4:
                    rcRelief = "Fire";
                    break;
                case 5:
                    rcRelief = "RefluxFailure";
                    break;
                case 6:
                    rcRelief = "ThermalExpansion";
                    break;
            }
        }
    }
    // The result is a single string-typed argument, whatever the outcome of the switch.
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcRelief, string.Empty) };

        }
    }

    /// <summary>
    /// Array form of the relief load mapping. It keeps its own copy of the seven-case table, so the
    /// two copies have to be edited together to stay consistent.
    /// </summary>
    [System.Runtime.InteropServices.Guid("0db1a0ce-6bce-4ef6-9901-909aa5733be3")]
    internal class ToEnumArray_ePsvReliefLoadCalculationType : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        int ctrl_Relief = 0;
        string rcRelief = null;
        // Each element is checked separately, so one null entry does not affect its neighbours.
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // For example, [4, 6, null element] gives ["Fire", "ThermalExpansion", null].
                ctrl_Relief = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_Relief)
                {
                    case 0:
                        rcRelief = "Trivial";
                        break;
                    case 1:
                        rcRelief = "ControlValveFailure";
                        break;
                    case 2:
                        rcRelief = "FanFailure";
                        break;
                    case 3:
                        rcRelief = "TubeRupture";
                        break;
                    case 4:
                        rcRelief = "Fire";
                        break;
                    case 5:
                        rcRelief = "RefluxFailure";
                        break;
                    case 6:
                        rcRelief = "ThermalExpansion";
                        break;
                }
            }
        }
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcRelief, string.Empty));
    }
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts one relief temperature source code: 0 "Reference", 1 "Specified", 2 "Vapor
    /// Fraction". The last label contains a space, and this converter emits it unchanged.
    /// </summary>
    [System.Runtime.InteropServices.Guid("c93678ad-2c15-45bf-ab1e-16750fffb981")]
    internal class ToEnum_ePsvReliefTemperatureSource : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_Temp = 0;
    string rcTemp = null;
    // Both null checks must pass before the cast, because casting a null iVal to int would throw.
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, 1 gives "Specified", and any code from 3 upward gives null.
            ctrl_Temp = (int)leftArgs[0].iVal;
            switch (ctrl_Temp)
            {
                case 0:
                    rcTemp = "Reference";
                    break;
                case 1:
                    rcTemp = "Specified";
                    break;
                case 2:
                    rcTemp = "Vapor Fraction";
                    break;
            }
        }
    }
    // A null rcTemp is passed through as is, paired with string.Empty.
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcTemp, string.Empty) };

        }
    }

    /// <summary>
    /// Array form of the temperature source mapping, using the same three cases as
    /// ToEnum_ePsvReliefTemperatureSource.
    /// </summary>
    [System.Runtime.InteropServices.Guid("69a1ae47-aaba-46b6-942d-ceedcf15d172")]
    internal class ToEnumArray_ePsvReliefTemperatureSource : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    // The result length comes from the input count, so an empty input produces an empty result.
    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        int ctrl_Temp = 0;
        string rcTemp = null;
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // For example, [2, 0] gives ["Vapor Fraction", "Reference"].
                ctrl_Temp = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_Temp)
                {
                    case 0:
                        rcTemp = "Reference";
                        break;
                    case 1:
                        rcTemp = "Specified";
                        break;
                    case 2:
                        rcTemp = "Vapor Fraction";
                        break;
                }
            }
        }
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcTemp, string.Empty));
    }
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts a two-code value: 0 "SimilarToHexane", 1 "MoreThanHexane_orUnknown". Every other
    /// integer, and a missing value, leaves the label null.
    /// </summary>
    [System.Runtime.InteropServices.Guid("6ef4a9a0-6d01-406f-8761-6b63e5a04daa")]
    internal class ToEnum_ePsvRelVapPressEnum : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_Hexane = 0;
    string rcHexane = null;
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, iVal 1 gives "MoreThanHexane_orUnknown", while iVal 2 gives null.
            ctrl_Hexane = (int)leftArgs[0].iVal;
            switch (ctrl_Hexane)
            {
                case 0:
                    rcHexane = "SimilarToHexane";
                    break;
                case 1:
                    rcHexane = "MoreThanHexane_orUnknown";
                    break;
            }
        }
    }
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcHexane, string.Empty) };

        }
    }

    /// <summary>
    /// Array form of the same two-code mapping, with one output slot per input element.
    /// </summary>
    [System.Runtime.InteropServices.Guid("55eb7454-52d0-4f0a-91c3-2d2cc9148f4d")]
    internal class ToEnumArray_ePsvRelVapPressEnum : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        int ctrl_Hexane = 0;
        string rcHexane = null;
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // For example, [0, 1, 2] gives ["SimilarToHexane", "MoreThanHexane_orUnknown",
                // null].
                ctrl_Hexane = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_Hexane)
                {
                    case 0:
                        rcHexane = "SimilarToHexane";
                        break;
                    case 1:
                        rcHexane = "MoreThanHexane_orUnknown";
                        break;
                }
            }
        }
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcHexane, string.Empty));
    }
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts one rupture disk type code, 0 through 5, from "SolidMetal" to "Graphite".
    /// </summary>
    [System.Runtime.InteropServices.Guid("a2140279-249c-40f2-9f08-4724c0214745")]
    internal class ToEnum_ePsvRuptureDiskType : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_RuptureDiskType = 0;
    string rcRuptureDiskType = null;
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, 5 gives "Graphite" and 6 gives null. Negative codes also fall through
            // with no match.
            ctrl_RuptureDiskType = (int)leftArgs[0].iVal;
            switch (ctrl_RuptureDiskType)
            {
                case 0:
                    rcRuptureDiskType = "SolidMetal";
                    break;
                case 1:
                    rcRuptureDiskType = "Scored";
                    break;
                case 2:
                    rcRuptureDiskType = "FlatComposite";
                    break;
                case 3:
                    rcRuptureDiskType = "DomedComposite";
                    break;
                case 4:
                    rcRuptureDiskType = "ReverseActing";
                    break;
                case 5:
                    rcRuptureDiskType = "Graphite";
                    break;
            }
        }
    }
    // Unmatched and missing inputs produce the same output, so a caller cannot tell them apart
    // from the result alone.
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcRuptureDiskType, string.Empty) };

        }
    }

    /// <summary>
    /// Array form of the rupture disk mapping. Its six cases are a separate copy of those in
    /// ToEnum_ePsvRuptureDiskType.
    /// </summary>
    [System.Runtime.InteropServices.Guid("f46131d3-8501-488b-8ea0-f48415549b57")]
    internal class ToEnumArray_ePsvRuptureDiskType : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        int ctrl_RuptureDiskType = 0;
        string rcRuptureDiskType = null;
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // For example, [3, 4] gives ["DomedComposite", "ReverseActing"].
                ctrl_RuptureDiskType = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_RuptureDiskType)
                {
                    case 0:
                        rcRuptureDiskType = "SolidMetal";
                        break;
                    case 1:
                        rcRuptureDiskType = "Scored";
                        break;
                    case 2:
                        rcRuptureDiskType = "FlatComposite";
                        break;
                    case 3:
                        rcRuptureDiskType = "DomedComposite";
                        break;
                    case 4:
                        rcRuptureDiskType = "ReverseActing";
                        break;
                    case 5:
                        rcRuptureDiskType = "Graphite";
                        break;
                }
            }
        }
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcRuptureDiskType, string.Empty));
    }
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts one code into "PctVap" (0), "HeatFlow" (1) or "FinalTemp" (2). Any other code gives
    /// null.
    /// </summary>
    [System.Runtime.InteropServices.Guid("2c086685-9e94-4263-b136-97b4fa95560f")]
    internal class ToEnum_ePsvSemiDynFlashType : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_Ctrl_FixedOperatingTemperature = 0;
    string rcCtrl_FixedOperatingTemperature = null;
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, iVal 1 gives "HeatFlow".
            ctrl_Ctrl_FixedOperatingTemperature = (int)leftArgs[0].iVal;
            switch (ctrl_Ctrl_FixedOperatingTemperature)
            {
                case 0:
                    rcCtrl_FixedOperatingTemperature = "PctVap";
                    break;
                case 1:
                    rcCtrl_FixedOperatingTemperature = "HeatFlow";
                    break;
                case 2:
                    rcCtrl_FixedOperatingTemperature = "FinalTemp";
                    break;
            }
        }
    }
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcCtrl_FixedOperatingTemperature, string.Empty) };

        }
    }

    /// <summary>
    /// Array form of the same three-label mapping, applied element by element.
    /// </summary>
    [System.Runtime.InteropServices.Guid("53599a61-a8f9-4f89-b94a-7f68eec6712d")]
    internal class ToEnumArray_ePsvSemiDynFlashType : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        int ctrl_Ctrl_FixedOperatingTemperature = 0;
        string rcCtrl_FixedOperatingTemperature = null;
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // For example, [2, null element] gives ["FinalTemp", null].
                ctrl_Ctrl_FixedOperatingTemperature = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_Ctrl_FixedOperatingTemperature)
                {
                    case 0:
                        rcCtrl_FixedOperatingTemperature = "PctVap";
                        break;
                    case 1:
                        rcCtrl_FixedOperatingTemperature = "HeatFlow";
                        break;
                    case 2:
                        rcCtrl_FixedOperatingTemperature = "FinalTemp";
                        break;
                }
            }
        }
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcCtrl_FixedOperatingTemperature, string.Empty));
    }
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts a calculation code, where 0 yields "Api_650" and 1 yields "Api_620". The lower code
    /// maps to the higher number in the label, so the label cannot be derived from the code
    /// arithmetically.
    /// </summary>
    [System.Runtime.InteropServices.Guid("da6c0b39-1942-448b-a709-0c4ad42fbdd8")]
    internal class ToEnum_ePsvStorageTankCalcCode : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_Ctrl_CalcCode = 0;
    string rcCtrl_CalcCode = null;
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, iVal 0 gives "Api_650", and iVal 2 gives null.
            ctrl_Ctrl_CalcCode = (int)leftArgs[0].iVal;
            switch (ctrl_Ctrl_CalcCode)
            {
                case 0:
                    rcCtrl_CalcCode = "Api_650";
                    break;
                case 1:
                    rcCtrl_CalcCode = "Api_620";
                    break;
            }
        }
    }
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcCtrl_CalcCode, string.Empty) };

        }
    }

    /// <summary>
    /// Array form of the calculation code mapping, with the same two cases.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9c9db55f-2983-47ad-82d5-ef4005038abf")]
    internal class ToEnumArray_ePsvStorageTankCalcCode : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        int ctrl_Ctrl_CalcCode = 0;
        string rcCtrl_CalcCode = null;
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // For example, [1, 0] gives ["Api_620", "Api_650"].
                ctrl_Ctrl_CalcCode = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_Ctrl_CalcCode)
                {
                    case 0:
                        rcCtrl_CalcCode = "Api_650";
                        break;
                    case 1:
                        rcCtrl_CalcCode = "Api_620";
                        break;
                }
            }
        }
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcCtrl_CalcCode, string.Empty));
    }
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts one storage tank vent device code, 0 through 7. This is the largest table in the
    /// file, running from "OpenVent" to "GaugeHatch".
    /// </summary>
    [System.Runtime.InteropServices.Guid("dc2fe278-704a-4d8d-a7e8-d4f3d840a5d7")]
    internal class ToEnum_ePsvStorageTankVentDevice : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_Pressure = 0;
    string rcPressure = null;
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, 7 gives "GaugeHatch" and 8 gives null.
            ctrl_Pressure = (int)leftArgs[0].iVal;
            switch (ctrl_Pressure)
            {
                case 0:
                    rcPressure = "OpenVent";
                    break;
                case 1:
                    rcPressure = "BlanketingSystem";
                    break;
                case 2:
                    rcPressure = "PressureVacuumValve";
                    break;
                case 3:
                    rcPressure = "PressureAndVacuumRelief";
                    break;
                case 4:
                    rcPressure = "ManholeCover";
                    break;
                case 5:
                    rcPressure = "ManwayEmergencyVent";
                    break;
                case 6:
                    rcPressure = "PilotOperated";
                    break;
                case 7:
                    rcPressure = "GaugeHatch";
                    break;
            }
        }
    }
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcPressure, string.Empty) };

        }
    }

    /// <summary>
    /// Array form of the vent device mapping. It holds its own copy of the eight cases.
    /// </summary>
    [System.Runtime.InteropServices.Guid("c05ea3aa-f2c6-482f-bcbf-691b6cdefac4")]
    internal class ToEnumArray_ePsvStorageTankVentDevice : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        int ctrl_Pressure = 0;
        string rcPressure = null;
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // For example, [2, 3] gives ["PressureVacuumValve", "PressureAndVacuumRelief"].
                ctrl_Pressure = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_Pressure)
                {
                    case 0:
                        rcPressure = "OpenVent";
                        break;
                    case 1:
                        rcPressure = "BlanketingSystem";
                        break;
                    case 2:
                        rcPressure = "PressureVacuumValve";
                        break;
                    case 3:
                        rcPressure = "PressureAndVacuumRelief";
                        break;
                    case 4:
                        rcPressure = "ManholeCover";
                        break;
                    case 5:
                        rcPressure = "ManwayEmergencyVent";
                        break;
                    case 6:
                        rcPressure = "PilotOperated";
                        break;
                    case 7:
                        rcPressure = "GaugeHatch";
                        break;
                }
            }
        }
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcPressure, string.Empty));
    }
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts an edition code: 0 "Edition6", 1 "Edition7", 2 "Edition7Annex".
    /// </summary>
    [System.Runtime.InteropServices.Guid("80c08ca7-4c8a-4642-9f2b-6b1ac1c2a8ed")]
    internal class ToEnum_ePsvTankNormalAPIEditionEnum : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_TankNormalAPIEdition = 0;
    string rcTankNormalAPIEdition = null;
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, iVal 2 gives "Edition7Annex", and iVal 3 gives null.
            ctrl_TankNormalAPIEdition = (int)leftArgs[0].iVal;
            switch (ctrl_TankNormalAPIEdition)
            {
                case 0:
                    rcTankNormalAPIEdition = "Edition6";
                    break;
                case 1:
                    rcTankNormalAPIEdition = "Edition7";
                    break;
                case 2:
                    rcTankNormalAPIEdition = "Edition7Annex";
                    break;
            }
        }
    }
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcTankNormalAPIEdition, string.Empty) };

        }
    }

    /// <summary>
    /// Array form of the edition mapping, one label per input element.
    /// </summary>
    [System.Runtime.InteropServices.Guid("a5dcbac0-8cbc-4451-9fb5-a1383d40027b")]
    internal class ToEnumArray_ePsvTankNormalAPIEditionEnum : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int iArraySizes = leftArgs[0].Values.Count();
    var iRetVal = new ArgumentArrayData(iArraySizes);
    for (int i = 0; i < iArraySizes; i++)
    {
        int ctrl_TankNormalAPIEdition = 0;
        string rcTankNormalAPIEdition = null;
        if (leftArgs[0].Values.ElementAt(i) != null)
        {
            if (leftArgs[0].Values.ElementAt(i).iVal != null)
            {
                // For example, [0, 1] gives ["Edition6", "Edition7"].
                ctrl_TankNormalAPIEdition = (int)leftArgs[0].Values.ElementAt(i).iVal;
                switch (ctrl_TankNormalAPIEdition)
                {
                    case 0:
                        rcTankNormalAPIEdition = "Edition6";
                        break;
                    case 1:
                        rcTankNormalAPIEdition = "Edition7";
                        break;
                    case 2:
                        rcTankNormalAPIEdition = "Edition7Annex";
                        break;
                }
            }
        }
        iRetVal.SetValue(i, new ArgumentStringDataOrDefault(rcTankNormalAPIEdition, string.Empty));
    }
    return new IArgumentData[] { iRetVal };

        }
    }

    /// <summary>
    /// Converts one tee flow direction code: 0 "Through Run", 1 "Branch to Run", 2 "Run to Branch".
    /// The labels contain spaces and are emitted exactly as written.
    /// </summary>
    [System.Runtime.InteropServices.Guid("8fdab29d-2c72-4e2b-9659-66666c7a72cd")]
    internal class ToEnum_ePsvTeeFlowDirection : ConverterBase 
    { 
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

    int ctrl_Hexane = 0;
    string rcHexane = null;
    if (leftArgs[0] != null)
    {
        if (leftArgs[0].iVal != null)
        {
            // For example, iVal 1 gives "Branch to Run", while iVal 3 matches no case and leaves
            // the label null.
            ctrl_Hexane = (int)leftArgs[0].iVal;
            switch (ctrl_Hexane)
            {
                case 0:
                    rcHexane = "Through Run";
                    break;
                case 1:
                    rcHexane = "Branch to Run";
                    break;
                case 2:
                    rcHexane = "Run to Branch";
                    break;
            }
        }
    }
    // Like the other single-value converters, this returns one argument built from the label and
    // string.Empty.
    return new IArgumentData[] { new ArgumentStringDataOrDefault(rcHexane, string.Empty) };

        }
    }
}
