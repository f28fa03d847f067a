using System.Collections.Generic;
using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A block of a flowsheet: its connections to streams and its sub-flowsheets.
    /// </summary>
    public class AdbBlock : AdbBase
    {
        /// <summary>
        /// ID of the block
        /// </summary>
        [AdbFieldIdent("4E87A2BD-421B-4B63-8ED8-79E387678252")]
        public string ID;

        /// <summary>
        /// Flowsheet of the block
        /// </summary>
        [AdbFieldIdent("B6FEC974-2F6F-4339-BFCD-45D1D91B3C26")]
        public AdbFlowsheet Parent;

        /// <summary>
        /// Connections of the inlet streams
        /// </summary>
        public AdbBaseArray<string, AdbConnection> Inlets;

        /// <summary>
        /// Connections of the outlet streams
        /// </summary>
        public AdbBaseArray<string, AdbConnection> Outlets;

        /// <summary>
        /// Sub-flowsheets ("Simulation", "Economics")
        /// </summary>
        public AdbBaseArray<string, AdbFlowsheet> SubFlowsheets;

        /// <summary>
        /// Creates a block of top.
        /// </summary>
        public AdbBlock(AdbTop top) : base(top)
        {
        }

        /// <summary>
        /// Blocks are passed by a block and stream purge.
        /// </summary>
        public override bool ExemptFromBlockStreamPurge
        {
            get { return true; }
        }

        /// <summary>
        /// Drops the inlet connection holding s and clears the stream's Destination.
        /// </summary>
        public void DisconnectInlet(AdbStream s)
        {
            Disconnect(Inlets, s);
            s.Destination = null;
        }

        /// <summary>
        /// Drops the outlet connection holding s and clears the stream's Source.
        /// </summary>
        public void DisconnectOutlet(AdbStream s)
        {
            Disconnect(Outlets, s);
            s.Source = null;
        }

        private void Disconnect(AdbBaseArray<string, AdbConnection> connections, AdbStream s)
        {
            for (int i = connections == null ? -1 : connections.Length - 1; i >= 0; i--)
            {
                AdbConnection con = connections.ValueAtLocation(i);
                if (con != null && con.Stream == s)
                {
                    connections.RemoveAtLocation(i);
                    if (_top != null)
                    {
                        _top.RecordMap.Remove(con.MyGuid, -1L);
                        _top.NotifyOnRecordDelete(con);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the project equipment of each sub-flowsheet.
        /// </summary>
        public void RemoveEquipmentBlocks()
        {
            foreach (AdbFlowsheet subFlowsheet in SubFlowsheetList())
            {
                subFlowsheet.RemoveEquipmentBlocks();
            }
        }

        /// <summary>
        /// Full path of the block: the path of its flowsheet, the delimeter and its ID.
        /// </summary>
        public string FullPath(string delimeter)
        {
            string path = Parent == null ? "" : Parent.FullPath(delimeter);
            return path.Length == 0 ? ID : path + delimeter + ID;
        }

        /// <summary>
        /// This block and its sub-flowsheets are no longer exempt from a purge.
        /// </summary>
        public void DeExempt()
        {
            Reachable = false;
            foreach (AdbFlowsheet subFlowsheet in SubFlowsheetList())
            {
                subFlowsheet.DeExempt();
            }
        }

        private IEnumerable<AdbFlowsheet> SubFlowsheetList()
        {
            for (int i = 0; SubFlowsheets != null && i < SubFlowsheets.Length; i++)
            {
                if (SubFlowsheets.ValueAtLocation(i) != null)
                {
                    yield return SubFlowsheets.ValueAtLocation(i);
                }
            }
        }
    }
}
