using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// The component list of a case.
    /// </summary>
    public class AdbComponents : AdbBase
    {
        /// <summary>
        /// The components by ID.
        /// </summary>
        public AdbBaseArray<string, AdbComponent> Components;

        /// <summary>
        /// Creates the component list of top.
        /// </summary>
        public AdbComponents(AdbTop top) : base(top)
        {
        }
    }
}
