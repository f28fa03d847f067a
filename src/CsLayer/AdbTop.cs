using System;
using System.Collections.Generic;
using BelneLia.Adb.DataModel;

namespace BelneLia.Adb.CsLayer
{
    /// <summary>
    /// The top of a case: owns its records, numbers their changes, and tells listeners of deletions.
    /// </summary>
    public class AdbTop
    {
        private readonly AdbRecordMap _recordMap = new AdbRecordMap();
        private readonly List<DelayedAction> _delayedActions = new List<DelayedAction>();
        private bool _populated;

        /// <summary>
        /// The file of the case.
        /// </summary>
        public string _filename;

        /// <summary>
        /// The number the next change gets.
        /// </summary>
        public long NextChangeNumber;

        /// <summary>
        /// Raised when a record is deleted.
        /// </summary>
        public event Action<AdbBaseRecord> RecordDeleted;

        /// <summary>
        /// Raised when a value of an array of a record is set (record, array ident, index, value).
        /// </summary>
        public event Action<AdbBase, string, int, object> ArraySetValueAt;

        /// <summary>
        /// The records of the top by Guid.
        /// </summary>
        public AdbRecordMap RecordMap
        {
            get { return _recordMap; }
        }

        /// <summary>
        /// The top record (an AdbTopRecord) made for this top.
        /// </summary>
        public AdbBase TopRecord()
        {
            return TheTopRecord;
        }

        internal AdbBase TheTopRecord { get; set; }

        /// <summary>
        /// Tells the listeners that record is deleted.
        /// </summary>
        public void NotifyOnRecordDelete(AdbBaseRecord record)
        {
            if (RecordDeleted != null)
            {
                RecordDeleted(record);
            }
        }

        /// <summary>
        /// Tells the listeners that value is set at index of the array arrayIdent of record.
        /// </summary>
        public void NotifyOnArraySetValueAt(AdbBase record, string arrayIdent, int index, object value)
        {
            if (ArraySetValueAt != null)
            {
                ArraySetValueAt(record, arrayIdent, index, value);
            }
        }

        /// <summary>
        /// Runs action now if the top is populated, else once it is.
        /// </summary>
        public void ExecuteWhenReady(DelayedAction action)
        {
            if (_populated)
            {
                action.Execute();
            }
            else
            {
                _delayedActions.Add(action);
            }
        }

        /// <summary>
        /// The host has populated the top: runs the actions waiting for it.
        /// </summary>
        public void Populated()
        {
            _populated = true;
            foreach (DelayedAction action in _delayedActions)
            {
                action.Execute();
            }
            _delayedActions.Clear();
        }

        /// <summary>
        /// Makes every flowsheet, block and stream of the top Reachable, so that a purge passes them by.
        /// </summary>
        public void ExemptFlowsheetObjects()
        {
            foreach (AdbRecordRef recordRef in _recordMap.Records)
            {
                AdbBase record = recordRef.Record as AdbBase;
                if (record != null && (record.ExemptFromBlockStreamPurge || record is AdbFlowsheet))
                {
                    record.Reachable = true;
                }
            }
        }
    }

    /// <summary>
    /// The records of a top by Guid.
    /// </summary>
    public class AdbRecordMap
    {
        private readonly Dictionary<Guid, AdbRecordRef> _records = new Dictionary<Guid, AdbRecordRef>();

        /// <summary>
        /// The reference to the record of guid; null when absent.
        /// </summary>
        public AdbRecordRef this[Guid guid]
        {
            get
            {
                AdbRecordRef recordRef;
                _records.TryGetValue(guid, out recordRef);
                return recordRef;
            }
        }

        /// <summary>
        /// The references to all records.
        /// </summary>
        public IEnumerable<AdbRecordRef> Records
        {
            get { return _records.Values; }
        }

        /// <summary>
        /// Adds record.
        /// </summary>
        public void Add(AdbBaseRecord record)
        {
            _records[record.MyGuid] = new AdbRecordRef(record);
        }

        /// <summary>
        /// Removes the record of guid, deleted by the change changeNumber (-1: none).
        /// </summary>
        public void Remove(Guid guid, long changeNumber)
        {
            _records.Remove(guid);
        }
    }

    /// <summary>
    /// A reference to a record of the RecordMap.
    /// </summary>
    public class AdbRecordRef
    {
        /// <summary>
        /// Creates a reference to record.
        /// </summary>
        public AdbRecordRef(AdbBaseRecord record)
        {
            Record = record;
        }

        /// <summary>
        /// The record.
        /// </summary>
        public AdbBaseRecord Record { get; private set; }
    }
}
