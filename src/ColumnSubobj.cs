/*
 * Adds or removes a fixed text prefix on the ids of an array argument, with one subclass per
 * prefix. In Convert the abstract base copies each value of leftArgs[0] unchanged and puts
 * SubObjName in front of its id. ConvertBack cuts the same number of characters off the front of
 * each id. Subclasses only supply the prefix, and their Convert and ConvertBack overrides forward
 * straight to the base. Both stripper classes share one prefix, and so do both pumparound classes.
 */
using System;
using System.Runtime.InteropServices;
using BelneLia.Adb.Interfaces;
using AdsDataMap;
using Belnelia.Adb.AdbConfigOptions;

namespace BelneLia.Adb.DataModel
{
    abstract class ColumnSubobj2DBase : ConverterBase
    {
        /// <summary>
        /// Prefix text for ids. Its Length is what ConvertBack removes, so the trailing space is
        /// part of the round trip.
        /// </summary>
        protected abstract string SubObjName { get; }

        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            IArgumentData[] result = new IArgumentData[1];
            // Only the first argument is read, and its Length sets the output size.
            int count = leftArgs[0].Length;

            ArgumentArrayData arrayData = new ArgumentArrayData(count);
            // Any exception ends the loop silently. The array is still returned with the entries
            // filled before the throw.
            try
            {
                for (int index = 0; index < count; ++index)
                {
                    // With the "Pumparound " prefix, id "3" becomes "Pumparound 3".
                    arrayData.SetId(index, SubObjName + leftArgs[0].IdAt(index));
                    arrayData.SetValue(index, leftArgs[0].ValueAt(index));
                }
            }
            catch (Exception)
            {
            }
            result[0] = arrayData;
            return result;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);

            IArgumentData[] result = new IArgumentData[1];
            int count = rightArgs[0].Length;

            ArgumentArrayData arrayData = new ArgumentArrayData(count);
            try
            {
                for (int index = 0; index < count; ++index)
                {
                    // Removes the first SubObjName.Length characters without checking the text.
                    // "Pumparound 3".Substring(11) gives "3", but an id shorter than the prefix
                    // makes Substring throw, which stops the loop at that entry.
                    arrayData.SetId(index, rightArgs[0].IdAt(index).Substring(SubObjName.Length));
                    arrayData.SetValue(index, rightArgs[0].ValueAt(index));
                }
            }
            catch (Exception)
            {
            }
            result[0] = arrayData;
            return result;
        }
    }

    /// <summary>
    /// Prefix "Side Stripper " is 14 characters long; ConvertBack is inherited from the base.
    /// </summary>
    [Guid("1a2a87fb-446a-4375-a5c9-dacbd98e934c")]
    class ColumnSubobj2DStripper : ColumnSubobj2DBase
    {
        protected override string SubObjName
        {
            get { return "Side Stripper "; }
        }
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            return base.Convert(leftArgs);
        }
    }

    /// <summary>
    /// Same prefix and behaviour as ColumnSubobj2DStripper.
    /// </summary>
    [Guid("51e34c8c-0268-4bf1-ac08-c19224d06815")]
    class ColumnSubobj1DStripper : ColumnSubobj2DBase
    {
        protected override string SubObjName
        {
            get { return "Side Stripper "; }
        }
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            return base.Convert(leftArgs);
        }
    }

    [Guid("83ad630f-a849-467e-842a-b7c3de9ee76e")]
    class ColumnSubobj1DPumparound : ColumnSubobj2DBase
    {
        protected override string SubObjName
        {
            get { return "Pumparound "; }
        }
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            return base.Convert(leftArgs);
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return base.ConvertBack(rightArgs);
        }
  }

    [Guid("56002cd7-b6e7-4010-8939-44e9319cca12")]
    class ColumnSubobj2DPumparound : ColumnSubobj2DBase
    {
        protected override string SubObjName
        {
            get { return "Pumparound "; }
        }
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            return base.Convert(leftArgs);
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return base.ConvertBack(rightArgs);
        }
    }

    [Guid("13bd7953-a2ee-440f-87a0-abb29b42df0f")]
        class ColumnSubobj2DDecanter : ColumnSubobj2DBase
    {
        protected override string SubObjName
        {
            get { return "Decanter "; }
        }
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            return base.Convert(leftArgs);
        }
    }

    [Guid("68242b1b-b0d6-4088-b95f-9768bb7620ba")]
    class ColumnSubobj2DHeater : ColumnSubobj2DBase
    {
        protected override string SubObjName
        {
            get { return "Side Heater "; }
        }
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            return base.Convert(leftArgs);
        }
    }
}
