using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    // Equipment records that hold no members of their own.

    /// <summary>
    /// Project equipment: a block that AdbFlowsheet.RemoveEquipmentBlocks removes.
    /// </summary>
    public class AdbProjectEquipment : AdbBlock
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbProjectEquipment(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A relief device protecting a vessel.
    /// </summary>
    public class AdbSeReliefDevice : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbSeReliefDevice(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A compressor of a case with fluid packages.
    /// </summary>
    public class AdbAhCompressor : AdbCompressor
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhCompressor(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A pump of a case with fluid packages.
    /// </summary>
    public class AdbAhPump : AdbPump
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhPump(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A tray section of a case with fluid packages.
    /// </summary>
    public class AdbAhTraySection : AdbTraySection
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhTraySection(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A curve of a compressor or expander.
    /// </summary>
    public class AdbCompressorExpanderCurve : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbCompressorExpanderCurve(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A curve of a compressor or expander of a case with fluid packages.
    /// </summary>
    public class AdbAhCompressorExpanderCurve : AdbCompressorExpanderCurve
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhCompressorExpanderCurve(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A curve of a pump.
    /// </summary>
    public class AdbPumpCurve : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbPumpCurve(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A curve of a pump of a case with fluid packages.
    /// </summary>
    public class AdbAhPumpCurve : AdbPumpCurve
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhPumpCurve(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A stage of a tray section.
    /// </summary>
    public class AdbColumnStage : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbColumnStage(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A stage of a tray section of a case with fluid packages.
    /// </summary>
    public class AdbAhColumnStage : AdbColumnStage
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhColumnStage(AdbTop top) : base(top)
        {
        }
    }

    /// <summary>
    /// A sizing utility of a tray section.
    /// </summary>
    public class AdbTraySizing : AdbBase
    {
        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbTraySizing(AdbTop top) : base(top)
        {
        }
    }
}
