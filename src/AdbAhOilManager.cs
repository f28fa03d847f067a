using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// The oil manager of a case.
    /// </summary>
    public class AdbAhOilManager : AdbBase
    {
        /// <summary>
        /// Assays
        /// </summary>
        public AdbBaseArray<string, AdbAssay> Assays;

        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhOilManager(AdbTop top) : base(top)
        {
        }
    }
}
