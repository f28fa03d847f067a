using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// An annotation of a flowsheet.
    /// </summary>
    public class AdbAnnotation : AdbBase
    {
        /// <summary>
        /// ID of the annotation
        /// </summary>
        [AdbFieldIdent("9AC1706A-563C-48FE-9D59-3CB5F10C1CE6")]
        public string ID;

        /// <summary>
        /// Flowsheet of the annotation
        /// </summary>
        [AdbFieldIdent("7AD858DA-5B3E-4488-BF6B-F34249497636")]
        public AdbFlowsheet Parent;

        /// <summary>
        /// Creates an annotation of top.
        /// </summary>
        public AdbAnnotation(AdbTop top) : base(top)
        {
        }
    }
}
