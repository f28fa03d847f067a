using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A tray section block.
    /// </summary>
    public class AdbTraySection : AdbBlock
    {
        /// <summary>
        /// Stages
        /// </summary>
        public AdbBaseArray<string, AdbColumnStage> Stages;

        /// <summary>
        /// Sizing utilities
        /// </summary>
        public AdbBaseArray<string, AdbTraySizing> SizingUtilities;

        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbTraySection(AdbTop top) : base(top)
        {
        }
    }
}
