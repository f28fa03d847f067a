using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A controller of a flowsheet.
    /// </summary>
    public class AdbController : AdbBase
    {
        /// <summary>
        /// ID of the controller
        /// </summary>
        [AdbFieldIdent("CEC461D6-248B-4A00-A235-CBB127AADE47")]
        public string ID;

        /// <summary>
        /// Flowsheet of the controller
        /// </summary>
        [AdbFieldIdent("EAF376AE-88AC-4E34-9290-625502D53E6B")]
        public AdbFlowsheet Parent;

        /// <summary>
        /// Creates a controller of top.
        /// </summary>
        public AdbController(AdbTop top) : base(top)
        {
        }
    }
}
