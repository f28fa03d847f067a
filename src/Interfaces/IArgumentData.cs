using System.Collections.Generic;

namespace BelneLia.Adb.Interfaces
{
    /// <summary>
    /// Argument data handed to and returned by a converter: a scalar value, or an array of
    /// argument data with an id for each element.
    /// </summary>
    public interface IArgumentData
    {
        /// <summary>
        /// The value as an integer (a number rounded), or null.
        /// </summary>
        int? iVal { get; }

        /// <summary>
        /// The value as a real number, or null.
        /// </summary>
        double? rVal { get; }

        /// <summary>
        /// The value as text, or null.
        /// </summary>
        string sVal { get; }

        /// <summary>
        /// The value as a logical, or null.
        /// </summary>
        bool? bVal { get; }

        /// <summary>
        /// The value as it was handed in; null for an array.
        /// </summary>
        object ScalarValue { get; }

        /// <summary>
        /// True for a scalar, false for an array.
        /// </summary>
        bool IsScalar { get; }

        /// <summary>
        /// The number of elements of an array; 0 for a scalar.
        /// </summary>
        int Length { get; }

        /// <summary>
        /// The elements of an array in order; null for a scalar.
        /// </summary>
        IEnumerable<IArgumentData> Values { get; }

        /// <summary>
        /// The element at index i; null for a scalar or an element never set.
        /// </summary>
        IArgumentData ValueAt(int i);

        /// <summary>
        /// The id of the element at index i; null for a scalar or an id never set.
        /// </summary>
        string IdAt(int i);

        /// <summary>
        /// The (id, element) pairs of an array in order; null for a scalar.
        /// </summary>
        IList<KeyValuePair<string, IArgumentData>> IdValues { get; }

        /// <summary>
        /// The (id, element) pair at index i; null for a scalar.
        /// </summary>
        KeyValuePair<string, IArgumentData>? IdValueAt(int i);
    }
}
