using System;
using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// The top record of a case: its component list and its case record.
    /// </summary>
    public class AdbTopRecord : AdbBase
    {
        /// <summary>
        /// Turns on the "Removed Orphan" trace of AdbFlowsheet.DeleteUnusedObjects.
        /// </summary>
        public static bool ShouldWriteDeletedOrphans { get; set; }

        /// <summary>
        /// The components of the case.
        /// </summary>
        public AdbComponents ComponentList;

        /// <summary>
        /// The case record (an AdbAhCase for a case with fluid packages, assays and reactions).
        /// </summary>
        public AdbBase Case;

        /// <summary>
        /// Creates the top record of top.
        /// </summary>
        public AdbTopRecord(AdbTop top) : base(top)
        {
            top.TheTopRecord = this;
        }

        /// <summary>
        /// Splits a path such as "H1.B2" on '.', dropping empty parts.
        /// </summary>
        public static string[] ParsePath(string path)
        {
            return path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
