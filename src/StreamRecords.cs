using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    // Records of a stream and a flowsheet that hold no members of their own.

    /// <summary>
    /// Accumulation data of a substream.
    /// </summary>
    public class AdbStreamAccu : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbStreamAccu(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// Particle size distribution of a substream.
    /// </summary>
    public class AdbParticleSizeDistribution : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbParticleSizeDistribution(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// Flowsheet-drawing data of a stream.
    /// </summary>
    public class AdbPfsStream : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbPfsStream(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// Time profile of the variables of a batch flowsheet.
    /// </summary>
    public class AdbVarListTimeProfile : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbVarListTimeProfile(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A unit procedure of a flowsheet.
    /// </summary>
    public class AdbUnitProcedure : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbUnitProcedure(AdbTop top) : base(top)
        {
        }
    }
}
