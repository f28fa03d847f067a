/*
 * Converts integer codes held in argument data into their text names, one converter class per code
 * set, in a scalar form that reads `leftArgs[0]` directly and an array form that walks
 * `leftArgs[0].Values`. Every converter passes the whole input to `CheckDebug` first, then maps
 * each code through an exact-match switch. A missing element, a missing `iVal` or an unlisted code
 * leaves the name null, and that null goes to `ArgumentStringDataOrDefault` together with
 * `string.Empty`. Each result is wrapped in a one-element `IArgumentData` array, whether the input
 * was a single value or a list.
 */
using BelneLia.Adb.Interfaces;
using System;
using AdsDataMap;
using System.Linq;

namespace BelneLia.Adb.DataModel
{
    #region ePsvEquipmentMaterial
    /// <summary>
    /// The fixed `Guid` attribute gives this converter a stable identity of its own; the scalar and
    /// array converters for one code set carry different GUIDs, so they must not be swapped or
    /// shared.
    /// </summary>
    [System.Runtime.InteropServices.Guid("83a19843-817f-475a-b48c-b8eae53fde9f")]
    internal class ToEnumArray_ePsvEquipmentMaterial : ConverterBase
    {
        /// <summary>
        /// Produces one string entry per input element, in the same order and at the same index, so
        /// output entry i always describes input element i. Only `leftArgs[0]` is read; any further
        /// arguments are ignored.
        /// </summary>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            // Runs before any element is touched, so it sees the arguments exactly as the caller
            // passed them.
            CheckDebug(leftArgs);

            // `leftArgs[0]` is dereferenced without a null check here, unlike in the scalar
            // converters, so the array form needs a non-null first argument. An empty `Values`
            // gives a count of 0, the loop never runs, and an empty array is returned inside the
            // wrapper.
            int count = leftArgs[0].Values.Count();

            // Sized to the input count up front, so every slot from 0 to count-1 is filled by the
            // loop below.
            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                // Declared inside the loop so each element starts from a null name; a name left
                // over from the previous element can never leak into this one.
                int iVal = 0;
                string s = null;
                // `Values` is enumerated once for `Count()` and again by each `ElementAt(i)`, so
                // the sequence must yield the same elements in the same order every time it is
                // enumerated.
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    // The starting 0 in `iVal` is only a placeholder: the switch runs only when a
                    // value is present, so an element without a value never maps to code 0's name.
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        // Only exact matches on 0 through 5 name a material; a negative code or
                        // anything above 5, for example 6, falls through with the name still null.
                        switch (iVal)
                        {
                            case 0: s = "Aluminum"; break;
                            case 1: s = "NickelAlloy"; break;
                            case 2: s = "MonelAlloy"; break;
                            case 3: s = "InconelAlloy"; break;
                            case 4: s = "Stainless316"; break;
                            case 5: s = "HastelloyC276"; break;
                        }
                    }
                }
                // Null names from unmatched or missing codes reach this call unchanged, with
                // `string.Empty` passed as the second argument.
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                // Writes at the same index it read from, which keeps the output aligned with the
                // input.
                rtnData.SetValue(i, argData);
            }

            // The whole list goes back as one array entry, so callers read the converted names
            // from the first element of the returned array.
            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvFireCalcMethod
    /// <summary>
    /// Its own GUID, separate from the array converter for the same code set below.
    /// </summary>
    [System.Runtime.InteropServices.Guid("315a7500-d8ce-485a-8159-ed66f3db40c7")]
    internal class ToEnum_ePsvFireCalcMethod : ConverterBase
    {
        /// <summary>
        /// Converts a single code, not a list: only `leftArgs[0]` is read, and the result has
        /// exactly one entry.
        /// </summary>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            // Runs before the null check below, so it also receives inputs whose first entry is
            // null.
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            // Guards only the first entry; `leftArgs` itself is indexed without a check, so it
            // needs at least one slot, even if that slot is null.
            if (leftArgs[0] != null)
            {
                // A first entry with no integer value skips the switch and yields a null name, the
                // same outcome as a null entry.
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    // Codes 0 to 3 are recognised; for example 2 becomes "Semi-Dynamic", with its
                    // hyphen, while 4 or -1 leave the name null.
                    switch (iVal)
                    {
                        case 0: s = "Wetted"; break;
                        case 1: s = "Unwetted"; break;
                        case 2: s = "Semi-Dynamic"; break;
                        case 3: s = "Supercritical"; break;
                    }
                }
            }

            // The name, or null when nothing matched, is handed over with `string.Empty` as the
            // second argument.
            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            // Wrapped in a one-element array to match the shape that the array converters return.
            return new IArgumentData[] { argData };
        }
    }
    #endregion

    #region ePsvFireCalcMethod
    /// <summary>
    /// Array counterpart of the scalar converter above, with the same code-to-name table; its GUID
    /// differs so the two stay distinct.
    /// </summary>
    [System.Runtime.InteropServices.Guid("33e8c3cc-a56b-4419-bb6c-bd574c6dddf0")]
    internal class ToEnumArray_ePsvFireCalcMethod : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // Needs a non-null first argument; an empty list yields an empty result array.
            int count = leftArgs[0].Values.Count();

            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                int iVal = 0;
                string s = null;
                // A null element produces a null name in its slot rather than being skipped, so
                // the output length stays equal to the input count.
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        switch (iVal)
                        {
                            // The names must stay the same as in the scalar table above: case 3,
                            // for example, gives "Supercritical" in both, and changing one table
                            // without the other would make single and list conversions disagree.
                            case 0: s = "Wetted"; break;
                            case 1: s = "Unwetted"; break;
                            case 2: s = "Semi-Dynamic"; break;
                            case 3: s = "Supercritical"; break;
                        }
                    }
                }
                // Each slot gets its own wrapper object, built from the mapped name or from null.
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                rtnData.SetValue(i, argData);
            }

            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvFlowType
    /// <summary>
    /// Scalar converter for a two-value code set with its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.Guid("4081a1ab-0cbc-4e2d-a5fc-1c992cef95f5")]
    internal class ToEnum_ePsvFlowType : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            // A null first entry skips straight to building the result with a null name.
            if (leftArgs[0] != null)
            {
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    switch (iVal)
                    {
                        // Only 0 and 1 are named; any other integer, such as 2, leaves the name
                        // null.
                        case 0: s = "Critical"; break;
                        case 1: s = "Subcritical"; break;
                    }
                }
            }

            // The mapped name or null, with `string.Empty` passed as the second argument.
            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            return new IArgumentData[] { argData };
        }
    }
    #endregion

    #region ePsvFlowType
    /// <summary>
    /// Array form of the two-value mapping above, under a separate GUID.
    /// </summary>
    [System.Runtime.InteropServices.Guid("88d50b70-d990-4f01-9e36-72473a1519cc")]
    internal class ToEnumArray_ePsvFlowType : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int count = leftArgs[0].Values.Count();

            // Result length equals the input count, and slot i is always written by iteration i.
            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                int iVal = 0;
                string s = null;
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        // Read only after the presence check; elements without a value never enter
                        // the switch.
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        switch (iVal)
                        {
                            case 0: s = "Critical"; break;
                            case 1: s = "Subcritical"; break;
                        }
                    }
                }
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                rtnData.SetValue(i, argData);
            }

            // The single returned entry holds the whole converted list.
            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvFluidPhaseRegime
    /// <summary>
    /// Scalar converter for a four-value code set.
    /// </summary>
    [System.Runtime.InteropServices.Guid("abf0616f-eb87-4ef3-a14e-8e6c7683ec29")]
    internal class ToEnum_ePsvFluidPhaseRegime : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            // Called first, as in every converter here, before the first entry is examined.
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            if (leftArgs[0] != null)
            {
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    switch (iVal)
                    {
                        case 0: s = "Vapor"; break;
                        case 1: s = "Liquid"; break;
                        case 2: s = "TwoPhase"; break;
                        // Code 3 maps to "Supercritical", the same text the fire-calculation table
                        // uses for its own code 3, so a name alone does not tell which code set it
                        // came from.
                        case 3: s = "Supercritical"; break;
                    }
                }
            }

            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            return new IArgumentData[] { argData };
        }
    }
    #endregion

    #region ePsvFluidPhaseRegime
    /// <summary>
    /// List form of the four-value mapping above, with its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.Guid("583f9f04-d5e0-4b83-a96d-d6cb6b201038")]
    internal class ToEnumArray_ePsvFluidPhaseRegime : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int count = leftArgs[0].Values.Count();

            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                int iVal = 0;
                string s = null;
                // Each element is checked separately, so a single null element affects only its
                // own slot.
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        switch (iVal)
                        {
                            // Kept identical to the scalar table: 0 "Vapor", 1 "Liquid", 2
                            // "TwoPhase", 3 "Supercritical".
                            case 0: s = "Vapor"; break;
                            case 1: s = "Liquid"; break;
                            case 2: s = "TwoPhase"; break;
                            case 3: s = "Supercritical"; break;
                        }
                    }
                }
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                rtnData.SetValue(i, argData);
            }

            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvHeadType
    /// <summary>
    /// Scalar converter for a three-value code set.
    /// </summary>
    [System.Runtime.InteropServices.Guid("c0e0b896-d61e-4182-95b8-fb0906fea324")]
    internal class ToEnum_ePsvHeadType : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            // A missing first entry gives a null name rather than an exception.
            if (leftArgs[0] != null)
            {
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    switch (iVal)
                    {
                        // Codes 0 to 2 are recognised; code 3 or higher falls through unnamed.
                        case 0: s = "Ellipsoidal"; break;
                        case 1: s = "Hemispherical"; break;
                        case 2: s = "Flat"; break;
                    }
                }
            }

            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            return new IArgumentData[] { argData };
        }
    }
    #endregion

    #region ePsvHeadType
    /// <summary>
    /// Array form of the three-value mapping above, under a distinct GUID.
    /// </summary>
    [System.Runtime.InteropServices.Guid("a69998f2-3fd4-4a8e-adba-d8fb9efa3a78")]
    internal class ToEnumArray_ePsvHeadType : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int count = leftArgs[0].Values.Count();

            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                int iVal = 0;
                string s = null;
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        // `ElementAt(i)` is called again here, so the element read must be the
                        // same one checked for null and for a value just above.
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        switch (iVal)
                        {
                            case 0: s = "Ellipsoidal"; break;
                            case 1: s = "Hemispherical"; break;
                            case 2: s = "Flat"; break;
                        }
                    }
                }
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                rtnData.SetValue(i, argData);
            }

            // One array entry carrying all converted names, in input order.
            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvLatitudeEnum
    /// <summary>
    /// Scalar converter whose names describe value ranges as text.
    /// </summary>
    [System.Runtime.InteropServices.Guid("2abbcbef-a77f-48ef-b97a-a148a83d60ac")]
    internal class ToEnum_ePsvLatitudeEnum : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            // Null first entries and missing values both end with a null name.
            if (leftArgs[0] != null)
            {
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    switch (iVal)
                    {
                        // The range names are fixed strings; for example code 1 gives
                        // "Between42and58", and no numeric comparison happens here, only a code
                        // lookup.
                        case 0: s = "LessThan42"; break;
                        case 1: s = "Between42and58"; break;
                        case 2: s = "GreaterThan58"; break;
                    }
                }
            }

            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            return new IArgumentData[] { argData };
        }
    }
    #endregion

    #region ePsvLatitudeEnum
    /// <summary>
    /// List form of the range-name mapping above.
    /// </summary>
    [System.Runtime.InteropServices.Guid("10dc8644-2fab-404a-8239-3f5fa32b1c9b")]
    internal class ToEnumArray_ePsvLatitudeEnum : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // A null first argument fails at this line, before the loop starts.
            int count = leftArgs[0].Values.Count();

            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                int iVal = 0;
                string s = null;
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        switch (iVal)
                        {
                            case 0: s = "LessThan42"; break;
                            // Must match the scalar table exactly so both forms give the same text
                            // for the same code.
                            case 1: s = "Between42and58"; break;
                            case 2: s = "GreaterThan58"; break;
                        }
                    }
                }
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                rtnData.SetValue(i, argData);
            }

            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvLineRatingFlowSpec
    /// <summary>
    /// Scalar converter whose names are not restricted to identifier-like text.
    /// </summary>
    [System.Runtime.InteropServices.Guid("b7b276a4-2af7-49a8-97a0-62a973999788")]
    internal class ToEnum_ePsvLineRatingFlowSpec : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            // Guards against a null first entry only, not against a null `leftArgs` array.
            if (leftArgs[0] != null)
            {
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    switch (iVal)
                    {
                        // Code 0 gives "Rated (Area)", with a space and parentheses, so anything
                        // that compares the output text must match that exact spelling.
                        case 0: s = "Rated (Area)"; break;
                        case 1: s = "Required"; break;
                        case 2: s = "Manual"; break;
                    }
                }
            }

            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            return new IArgumentData[] { argData };
        }
    }
    #endregion

    #region ePsvLineRatingFlowSpec
    /// <summary>
    /// Array form of the mapping above, with its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.Guid("95644963-abe8-48fa-809e-64fbeab29c2d")]
    internal class ToEnumArray_ePsvLineRatingFlowSpec : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int count = leftArgs[0].Values.Count();

            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                int iVal = 0;
                string s = null;
                // A null element keeps its slot and gets a null name.
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        switch (iVal)
                        {
                            // Same names as the scalar table, including the space and parentheses
                            // of code 0.
                            case 0: s = "Rated (Area)"; break;
                            case 1: s = "Required"; break;
                            case 2: s = "Manual"; break;
                        }
                    }
                }
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                rtnData.SetValue(i, argData);
            }

            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvLineSizingMethod
    /// <summary>
    /// Scalar converter for a four-value code set.
    /// </summary>
    [System.Runtime.InteropServices.Guid("d55a2fc5-72c6-4267-a77b-313e730797c2")]
    internal class ToEnum_ePsvLineSizingMethod : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            // Null or value-less input leads to a null name.
            if (leftArgs[0] != null)
            {
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    switch (iVal)
                    {
                        // Codes 0 to 3 only; for example 3 gives "Rigorous", and 4 leaves the name
                        // null.
                        case 0: s = "Omega"; break;
                        case 1: s = "Homogeneous"; break;
                        case 2: s = "SinglePhase"; break;
                        case 3: s = "Rigorous"; break;
                    }
                }
            }

            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            return new IArgumentData[] { argData };
        }
    }
    #endregion

    #region ePsvLineSizingMethod
    /// <summary>
    /// List form of the four-value mapping above.
    /// </summary>
    [System.Runtime.InteropServices.Guid("61e6c379-d86f-4f35-9008-4a607b6f9d36")]
    internal class ToEnumArray_ePsvLineSizingMethod : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // Count is taken once and governs the loop and the result size.
            int count = leftArgs[0].Values.Count();

            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                int iVal = 0;
                string s = null;
                // Elements are examined one at a time, so missing values are handled per slot.
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        switch (iVal)
                        {
                            case 0: s = "Omega"; break;
                            case 1: s = "Homogeneous"; break;
                            case 2: s = "SinglePhase"; break;
                            case 3: s = "Rigorous"; break;
                        }
                    }
                }
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                rtnData.SetValue(i, argData);
            }

            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvOrificeSizingMethod
    /// <summary>
    /// Scalar converter with the widest table in this file, codes 0 to 8.
    /// </summary>
    [System.Runtime.InteropServices.Guid("91b2d34f-d5dd-4532-b576-5efa3301e2f3")]
    internal class ToEnum_ePsvOrificeSizingMethod : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            // As elsewhere, only the first entry is checked for null.
            if (leftArgs[0] != null)
            {
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    switch (iVal)
                    {
                        // Contiguous codes 0 to 8 are named; for example 6 gives "Mixed_Direct",
                        // while 9 or any negative code leaves the name null.
                        case 0: s = "Vapor"; break;
                        case 1: s = "Liquid"; break;
                        case 2: s = "Steam"; break;
                        case 3: s = "Mixed_1"; break;
                        case 4: s = "Mixed_2"; break;
                        case 5: s = "Mixed_3"; break;
                        case 6: s = "Mixed_Direct"; break;
                        case 7: s = "KrMethod"; break;
                        case 8: s = "NonCertifiedLiquid"; break;
                    }
                }
            }

            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            return new IArgumentData[] { argData };
        }
    }
    #endregion

    #region ePsvOrificeSizingMethod
    /// <summary>
    /// Array form of the nine-value mapping above, under a separate GUID.
    /// </summary>
    [System.Runtime.InteropServices.Guid("ed243401-5d5d-48fa-8079-6d3a0354779e")]
    internal class ToEnumArray_ePsvOrificeSizingMethod : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // An empty list returns an empty wrapped array.
            int count = leftArgs[0].Values.Count();

            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                int iVal = 0;
                string s = null;
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        switch (iVal)
                        {
                            case 0: s = "Vapor"; break;
                            case 1: s = "Liquid"; break;
                            case 2: s = "Steam"; break;
                            // Must stay in step with the scalar table; codes 3 to 5 are the
                            // numbered "Mixed_" names, in order.
                            case 3: s = "Mixed_1"; break;
                            case 4: s = "Mixed_2"; break;
                            case 5: s = "Mixed_3"; break;
                            case 6: s = "Mixed_Direct"; break;
                            case 7: s = "KrMethod"; break;
                            case 8: s = "NonCertifiedLiquid"; break;
                        }
                    }
                }
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                rtnData.SetValue(i, argData);
            }

            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvPipeElementType
    /// <summary>
    /// Scalar converter whose codes are powers of two rather than a run from 0.
    /// </summary>
    [System.Runtime.InteropServices.Guid("4d931a90-8307-46b7-8d83-fabdd6fb99b9")]
    internal class ToEnum_ePsvPipeElementType : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            // Null first entries yield a null name.
            if (leftArgs[0] != null)
            {
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    switch (iVal)
                    {
                        // Only the exact values 1, 2, 4 and 8 are named. Code 0 is unnamed, and a
                        // combined value such as 3 (1 + 2) matches no case, because the switch
                        // tests whole values, not single bits.
                        case 1: s = "Segment"; break;
                        case 2: s = "Fitting"; break;
                        case 4: s = "Swage"; break;
                        case 8: s = "Tee"; break;
                    }
                }
            }

            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            return new IArgumentData[] { argData };
        }
    }
    #endregion

    #region ePsvPipeElementType
    /// <summary>
    /// Array form of the power-of-two mapping above.
    /// </summary>
    [System.Runtime.InteropServices.Guid("084e55b4-aaa5-46bd-97fc-57407a310550")]
    internal class ToEnumArray_ePsvPipeElementType : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            // Result size follows the input count, element for element.
            int count = leftArgs[0].Values.Count();

            ArgumentArrayData rtnData = new ArgumentArrayData(count);
            for (int i = 0; i < count; i++)
            {
                int iVal = 0;
                string s = null;
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    if (leftArgs[0].Values.ElementAt(i).iVal.HasValue)
                    {
                        iVal = leftArgs[0].Values.ElementAt(i).iVal.Value;
                        // Same exact-match rule as the scalar form: 5, for example, is not split
                        // into 4 and 1 and yields a null name.
                        switch (iVal)
                        {
                            case 1: s = "Segment"; break;
                            case 2: s = "Fitting"; break;
                            case 4: s = "Swage"; break;
                            case 8: s = "Tee"; break;
                        }
                    }
                }
                IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
                rtnData.SetValue(i, argData);
            }

            return new IArgumentData[] { rtnData };
        }
    }
    #endregion

    #region ePsvProcessDataSource
    /// <summary>
    /// Scalar converter for a three-value code set.
    /// </summary>
    [System.Runtime.InteropServices.Guid("382bc884-13ac-46ab-8b63-c1f8b3351e49")]
    internal class ToEnum_ePsvProcessDataSource : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int iVal = 0;
            string s = null;
            // A null first entry gives a null name, not an exception.
            if (leftArgs[0] != null)
            {
                if (leftArgs[0].iVal.HasValue)
                {
                    iVal = leftArgs[0].iVal.Value;
                    switch (iVal)
                    {
                        // Codes 0 to 2 are named; for example 1 gives "Calculated", and any other
                        // value gives null.
                        case 0: s = "Reference"; break;
                        case 1: s = "Calculated"; break;
                        case 2: s = "Specified"; break;
                    }
                }
            }

            // The name or null, with `string.Empty` as the second argument, returned as the single
            // entry of the result array.
            IArgumentData argData = new ArgumentStringDataOrDefault(s, string.Empty);
            return new IArgumentData[] { argData };
        }
    }
    #endregion
}
