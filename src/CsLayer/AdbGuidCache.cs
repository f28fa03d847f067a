using System;
using System.Collections.Generic;

namespace BelneLia.Adb.CsLayer
{
    /// <summary>
    /// Numbers the Guids written to a file, so that a row refers to a record by a small index.
    /// </summary>
    public class AdbGuidCache
    {
        private readonly List<Guid> _guids = new List<Guid>();
        private readonly Dictionary<Guid, int> _indexes = new Dictionary<Guid, int>();

        /// <summary>
        /// The index of guid; a new guid gets the next index.
        /// </summary>
        public int GetIndexForGuid(Guid guid)
        {
            int index;
            if (!_indexes.TryGetValue(guid, out index))
            {
                index = _guids.Count;
                _guids.Add(guid);
                _indexes[guid] = index;
            }
            return index;
        }

        /// <summary>
        /// The Guid of index.
        /// </summary>
        public Guid GetGuidForIndex(int index)
        {
            return _guids[index];
        }
    }
}
