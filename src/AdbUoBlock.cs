using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A unit-operation block.
    /// </summary>
    public class AdbUoBlock : AdbBlock
    {
        /// <summary>
        /// Creates a unit-operation block of top.
        /// </summary>
        public AdbUoBlock(AdbTop top) : base(top)
        {
        }

        /// <summary>
        /// Resets the cost values of the block, when its project equipment is removed;
        /// this record holds no cost values of its own.
        /// </summary>
        public virtual void ReinitializeCostValues()
        {
        }
    }
}
