using System;
using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// The results of a sensitivity analysis of a flowsheet.
    /// </summary>
    public class AdbSensitivity : AdbBase
    {
        /// <summary>
        /// Rows of results
        /// </summary>
        public AdbBaseArray<string, AdbBase> rows;

        /// <summary>
        /// Column headers
        /// </summary>
        public AdbBaseArray<string, string> columnHeaders;

        /// <summary>
        /// Creates a sensitivity record of top, with the Guid existingGuid or a new one.
        /// </summary>
        public AdbSensitivity(AdbTop top, Guid? existingGuid) : base(top, existingGuid)
        {
        }
    }
}
