using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A column block, with its legacy tray and packing sizing and rating tables.
    /// </summary>
    public class AdbColumn : AdbBlock
    {
        /// <summary>
        /// Legacy tray sizing
        /// </summary>
        [AdbFieldIdent("f9e1d11c-f5b3-480c-b47e-7e14e28dd5d1")]
        public AdbBaseArray<string, AdbBase> LegacyTraySizing;

        /// <summary>
        /// Legacy tray rating
        /// </summary>
        [AdbFieldIdent("a0435b38-5ccf-4739-974b-34e7009f32b7")]
        public AdbBaseArray<string, AdbBase> LegacyTrayRating;

        /// <summary>
        /// Legacy packing sizing
        /// </summary>
        [AdbFieldIdent("c3b2be25-af18-45cb-910c-1e972519e2e9")]
        public AdbBaseArray<string, AdbBase> LegacyPackSizing;

        /// <summary>
        /// Legacy packing rating
        /// </summary>
        [AdbFieldIdent("21ca6058-eabd-4db9-b826-e8a7ab30a28a")]
        public AdbBaseArray<string, AdbBase> LegacyPackRating;

        /// <summary>
        /// Creates a column of top.
        /// </summary>
        public AdbColumn(AdbTop top) : base(top)
        {
        }
    }
}
