using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A connection of a stream to a block.
    /// </summary>
    public class AdbConnection : AdbBase
    {
        /// <summary>
        /// The stream
        /// </summary>
        public AdbStream Stream;

        /// <summary>
        /// The block
        /// </summary>
        public AdbBlock Block;

        /// <summary>
        /// Creates a connection of top.
        /// </summary>
        public AdbConnection(AdbTop top) : base(top)
        {
        }
    }
}
