using System.Collections.Generic;
using BelneLia.Adb.Interfaces;

namespace AdsDataMap
{
    /// <summary>
    /// An array argument: a fixed number of slots, each with an id and a value; a value
    /// may itself be an array, which gives 2D and 3D data. The scalar views are null.
    /// </summary>
    public class ArgumentNonScalarData : IArgumentData
    {
        /// <summary>
        /// The ids of the slots.
        /// </summary>
        protected readonly string[] _ids;

        /// <summary>
        /// The values of the slots.
        /// </summary>
        protected readonly IArgumentData[] _values;

        /// <summary>
        /// Creates an array of length slots with no id and no value.
        /// </summary>
        public ArgumentNonScalarData(int length)
        {
            _ids = new string[length];
            _values = new IArgumentData[length];
        }

        /// <summary>
        /// Null: an array has no integer view.
        /// </summary>
        public int? iVal
        {
            get { return null; }
        }

        /// <summary>
        /// Null: an array has no real view.
        /// </summary>
        public double? rVal
        {
            get { return null; }
        }

        /// <summary>
        /// Null: an array has no text view.
        /// </summary>
        public string sVal
        {
            get { return null; }
        }

        /// <summary>
        /// Null: an array has no logical view.
        /// </summary>
        public bool? bVal
        {
            get { return null; }
        }

        /// <summary>
        /// Null: an array has no scalar value.
        /// </summary>
        public object ScalarValue
        {
            get { return null; }
        }

        /// <summary>
        /// False: this is an array.
        /// </summary>
        public bool IsScalar
        {
            get { return false; }
        }

        /// <summary>
        /// The number of slots.
        /// </summary>
        public int Length
        {
            get { return _values.Length; }
        }

        /// <summary>
        /// The values of the slots in order, nulls included.
        /// </summary>
        public IEnumerable<IArgumentData> Values
        {
            get { return _values; }
        }

        /// <summary>
        /// The (id, value) pairs of the slots in order.
        /// </summary>
        public IList<KeyValuePair<string, IArgumentData>> IdValues
        {
            get
            {
                var pairs = new List<KeyValuePair<string, IArgumentData>>(_values.Length);
                for (int i = 0; i < _values.Length; i++)
                {
                    pairs.Add(new KeyValuePair<string, IArgumentData>(_ids[i], _values[i]));
                }
                return pairs;
            }
        }

        /// <summary>
        /// The value of slot i; null when never set.
        /// </summary>
        public IArgumentData ValueAt(int i)
        {
            return _values[i];
        }

        /// <summary>
        /// The id of slot i; null when never set.
        /// </summary>
        public string IdAt(int i)
        {
            return _ids[i];
        }

        /// <summary>
        /// The (id, value) pair of slot i.
        /// </summary>
        public KeyValuePair<string, IArgumentData>? IdValueAt(int i)
        {
            return new KeyValuePair<string, IArgumentData>(_ids[i], _values[i]);
        }
    }

    /// <summary>
    /// An array argument that converters build slot by slot.
    /// </summary>
    public class ArgumentArrayData : ArgumentNonScalarData
    {
        /// <summary>
        /// Creates an array of length slots with no id and no value.
        /// </summary>
        public ArgumentArrayData(int length) : base(length)
        {
        }

        /// <summary>
        /// Sets the value of slot i.
        /// </summary>
        public void SetValue(int i, IArgumentData value)
        {
            _values[i] = value;
        }

        /// <summary>
        /// Sets the id of slot i.
        /// </summary>
        public void SetId(int i, string id)
        {
            _ids[i] = id;
        }

        /// <summary>
        /// Sets the id and the value of slot i.
        /// </summary>
        public void SetIdAndValue(int i, string id, IArgumentData value)
        {
            _ids[i] = id;
            _values[i] = value;
        }
    }

    /// <summary>
    /// The array of a resolved path, which also carries the number of the argument's top element.
    /// </summary>
    public class ArgumentResolvedPathData : ArgumentArrayData
    {
        /// <summary>
        /// Creates an array of length slots for the top element topElementNumber.
        /// </summary>
        public ArgumentResolvedPathData(int length, int topElementNumber) : base(length)
        {
            TopElementNumber = topElementNumber;
        }

        /// <summary>
        /// The number of the argument's top element.
        /// </summary>
        public int TopElementNumber { get; private set; }
    }
}
