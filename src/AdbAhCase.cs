using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// The case record of a case with fluid packages, assays and reactions.
    /// </summary>
    public class AdbAhCase : AdbBase
    {
        /// <summary>
        /// Oil manager
        /// </summary>
        public AdbAhOilManager OilManager;

        /// <summary>
        /// Reaction package manager
        /// </summary>
        public AdbAhReactionManager ReactionPackageManager;

        /// <summary>
        /// Fluid packages
        /// </summary>
        public AdbBaseArray<string, AdbAhFluidPackage> FluidPackages;

        /// <summary>
        /// Analyses
        /// </summary>
        public AdbBaseArray<string, AdbBase> Analyses;

        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhCase(AdbTop top) : base(top)
        {
        }
    }
}
