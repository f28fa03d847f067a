using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    // Case records that hold no members of their own.

    /// <summary>
    /// A fluid package of a case.
    /// </summary>
    public class AdbAhFluidPackage : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhFluidPackage(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// An assay of the oil manager.
    /// </summary>
    public class AdbAssay : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAssay(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A chemistry set of the reaction manager.
    /// </summary>
    public class AdbChemistrySet : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbChemistrySet(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A reaction set of the reaction manager.
    /// </summary>
    public class AdbReactionSet : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbReactionSet(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A reaction of the reaction manager.
    /// </summary>
    public class AdbReaction : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbReaction(AdbTop top) : base(top)
        {
        }
    }
}
