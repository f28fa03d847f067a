using System.Collections;
using System.Collections.Generic;

namespace BelneLia.Adb.CsLayer
{
    /// <summary>
    /// An array field of a record: ordered (key, value) pairs.
    /// </summary>
    public class AdbBaseArray<TKey, TValue> : IEnumerable
    {
        private readonly AdbTop _top;
        private readonly List<KeyValuePair<TKey, TValue>> _items = new List<KeyValuePair<TKey, TValue>>();

        /// <summary>
        /// Creates an empty array of owner, a record of top.
        /// </summary>
        public AdbBaseArray(AdbTop top, AdbBase owner)
        {
            _top = top;
        }

        /// <summary>
        /// The number of items.
        /// </summary>
        public int Length
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// The value of key; the default when absent.
        /// </summary>
        [AdbMethodIdent("26963576-2743-4DB7-8E48-1FD1949371B4")]
        public TValue ValueAt(TKey key)
        {
            int index = FindID(key);
            return index == -1 ? default(TValue) : _items[index].Value;
        }

        /// <summary>
        /// The value at index.
        /// </summary>
        [AdbMethodIdent("80563A90-3D33-4162-8855-8635B0DB8FD7")]
        public TValue ValueAtLocation(int index)
        {
            return _items[index].Value;
        }

        /// <summary>
        /// The key at index.
        /// </summary>
        [AdbMethodIdent("78ED98C2-1AE5-4AD1-821F-DF074C713721")]
        public TKey IDAtLocation(int index)
        {
            return _items[index].Key;
        }

        /// <summary>
        /// The index of key, or -1.
        /// </summary>
        [AdbMethodIdent("C1629C0C-6140-4BDB-90A0-EA287548449E")]
        public int FindID(TKey key)
        {
            return _items.FindIndex(item => EqualityComparer<TKey>.Default.Equals(item.Key, key));
        }

        /// <summary>
        /// The index of value (a record by reference), or -1.
        /// </summary>
        public int FindValue(TValue value)
        {
            return _items.FindIndex(item => EqualityComparer<TValue>.Default.Equals(item.Value, value));
        }

        /// <summary>
        /// Appends (key, value).
        /// </summary>
        public void Append(TKey key, TValue value)
        {
            _items.Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        /// <summary>
        /// Removes the item at index; later items move down.
        /// </summary>
        [AdbMethodIdent("5A53BDD0-CC7F-4F07-9E52-C0E5B824F254")]
        public void RemoveAtLocation(int index)
        {
            _items.RemoveAt(index);
        }

        /// <summary>
        /// Empties the array; with deleteRecords, each record value is cleaned up and deleted from the top.
        /// </summary>
        [AdbMethodIdent("BBE3897E-F50A-4331-BAD3-C1137E7AA813")]
        public void Clear(bool deleteRecords)
        {
            if (deleteRecords)
            {
                foreach (KeyValuePair<TKey, TValue> item in _items)
                {
                    AdbBase record = item.Value as AdbBase;
                    if (record != null)
                    {
                        record.CleanUp();
                        if (_top != null)
                        {
                            _top.RecordMap.Remove(record.MyGuid, -1L);
                            _top.NotifyOnRecordDelete(record);
                        }
                    }
                }
            }
            _items.Clear();
        }

        /// <summary>
        /// The values in order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (KeyValuePair<TKey, TValue> item in _items)
            {
                yield return item.Value;
            }
        }
    }
}
