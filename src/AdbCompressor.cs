using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A compressor block.
    /// </summary>
    public class AdbCompressor : AdbBlock
    {
        /// <summary>
        /// Curves
        /// </summary>
        public AdbBaseArray<string, AdbCompressorExpanderCurve> Curves;

        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbCompressor(AdbTop top) : base(top)
        {
        }
    }
}
