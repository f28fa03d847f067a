using System.Collections.Generic;
using BelneLia.Adb.Interfaces;

namespace AdsDataMap
{
    /// <summary>
    /// Base of the data-mapping converters: by default a conversion passes its data through.
    /// </summary>
    public class ConverterImplementation
    {
        /// <summary>
        /// Merged iteration hierarchy block names (hierarchy block name to full name).
        /// </summary>
        protected static readonly Dictionary<string, string> mergedIterHblockName = new Dictionary<string, string>();

        /// <summary>
        /// Converts the left arguments to the right ones; by default returns them unchanged.
        /// </summary>
        public virtual IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            return leftArgs;
        }

        /// <summary>
        /// Converts the right arguments back to the left ones; by default returns them unchanged.
        /// </summary>
        public virtual IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            return rightArgs;
        }
    }

    /// <summary>
    /// Tracing of converters for one property of one argument.
    /// </summary>
    public static class SimilarDSets
    {
        /// <summary>
        /// The argument and property being traced.
        /// </summary>
        public class DebugProperty
        {
            /// <summary>
            /// Number of the traced argument's top element.
            /// </summary>
            public int argnum;

            /// <summary>
            /// Number of the traced property.
            /// </summary>
            public int propnum;
        }

        /// <summary>
        /// The traced property; null unless converter tracing is on.
        /// </summary>
        public static DebugProperty DebugProp;
    }
}
