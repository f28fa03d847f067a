using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A pump block.
    /// </summary>
    public class AdbPump : AdbBlock
    {
        /// <summary>
        /// Curves
        /// </summary>
        public AdbBaseArray<string, AdbPumpCurve> Curves;

        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbPump(AdbTop top) : base(top)
        {
        }
    }
}
