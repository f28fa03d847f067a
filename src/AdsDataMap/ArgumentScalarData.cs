using System;
using System.Collections.Generic;
using System.Globalization;
using BelneLia.Adb.Interfaces;

namespace AdsDataMap
{
    /// <summary>
    /// A scalar argument: one value of any kind (a number, text, a logical or a record),
    /// read through the typed views of IArgumentData.
    /// </summary>
    public class ArgumentScalarData : IArgumentData
    {
        private readonly object _value;

        /// <summary>
        /// Creates a scalar holding value.
        /// </summary>
        public ArgumentScalarData(object value)
        {
            _value = value;
        }

        /// <summary>
        /// The value as it was handed in.
        /// </summary>
        public object ScalarValue
        {
            get { return _value; }
        }

        /// <summary>
        /// The number: int and bool as 1/0, text parsed with the invariant culture, else null.
        /// </summary>
        public virtual double? rVal
        {
            get
            {
                // A null value has the type code Empty, so every view of it is null.
                switch (Convert.GetTypeCode(_value))
                {
                    case TypeCode.Boolean:
                        return (bool)_value ? 1.0 : 0.0;
                    case TypeCode.String:
                        double d;
                        // The Float style takes a sign, a decimal point, an exponent and
                        // surrounding spaces but no group separators: "1.5e3" gives 1500, "1,5"
                        // gives null.
                        return Double.TryParse((string)_value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : null;
                    case TypeCode.Empty:
                    case TypeCode.Object:
                    case TypeCode.DBNull:
                    case TypeCode.Char:
                    case TypeCode.DateTime:
                        return null;
                    default:
                        return Convert.ToDouble(_value, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// The number rounded, or null.
        /// </summary>
        public virtual int? iVal
        {
            get
            {
                double? r = rVal;
                // NaN, infinities and magnitudes beyond Int32.MaxValue give null, so the cast
                // below never sees a value it cannot represent.
                if (!r.HasValue || Double.IsNaN(r.Value) || Math.Abs(r.Value) > Int32.MaxValue)
                {
                    return null;
                }
                // Math.Round rounds halves to the even neighbour, so 2.5 gives 2 and 3.5 gives 4.
                return (int)Math.Round(r.Value);
            }
        }

        /// <summary>
        /// Text as is, a number in the invariant culture, a logical as "TRUE"/"FALSE".
        /// </summary>
        public virtual string sVal
        {
            get
            {
                switch (Convert.GetTypeCode(_value))
                {
                    case TypeCode.Boolean:
                        return (bool)_value ? "TRUE" : "FALSE";
                    case TypeCode.Double:
                    case TypeCode.Single:
                        // Single is widened to double first, and eight significant digits hide the
                        // widening noise: 0.1f reads "0.1", while 123456789.0 reads
                        // "1.2345679E+08".
                        return Convert.ToDouble(_value).ToString("G8", CultureInfo.InvariantCulture);
                    case TypeCode.Empty:
                    case TypeCode.Object:
                    case TypeCode.DBNull:
                        return null;
                    default:
                        return Convert.ToString(_value, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// The logical: a number != 0, text "TRUE"/"FALSE" ignoring case, else null.
        /// </summary>
        public virtual bool? bVal
        {
            get
            {
                // Text is tested before rVal, so "1" or "0" as text yields null, not a logical;
                // Boolean.TryParse ignores case and surrounding spaces.
                if (_value is string)
                {
                    bool b;
                    return Boolean.TryParse((string)_value, out b) ? b : null;
                }
                double? r = rVal;
                // NaN compares unequal to zero, so a NaN value reads as true.
                return r.HasValue ? r.Value != 0.0 : null;
            }
        }

        /// <summary>
        /// True: this is a scalar.
        /// </summary>
        public bool IsScalar
        {
            get { return true; }
        }

        /// <summary>
        /// 0: a scalar has no elements.
        /// </summary>
        public int Length
        {
            get { return 0; }
        }

        /// <summary>
        /// Null: a scalar has no elements.
        /// </summary>
        public IEnumerable<IArgumentData> Values
        {
            // Null rather than empty: callers test IsScalar before enumerating.
            get { return null; }
        }

        /// <summary>
        /// Null: a scalar has no elements.
        /// </summary>
        public IList<KeyValuePair<string, IArgumentData>> IdValues
        {
            get { return null; }
        }

        /// <summary>
        /// Null: a scalar has no elements.
        /// </summary>
        public IArgumentData ValueAt(int i)
        {
            return null;
        }

        /// <summary>
        /// Null: a scalar has no elements.
        /// </summary>
        public string IdAt(int i)
        {
            return null;
        }

        /// <summary>
        /// Null: a scalar has no elements.
        /// </summary>
        public KeyValuePair<string, IArgumentData>? IdValueAt(int i)
        {
            return null;
        }
    }

    /// <summary>
    /// A real scalar.
    /// </summary>
    public class ArgumentRealData : ArgumentScalarData
    {
        /// <summary>
        /// Creates a real scalar.
        /// </summary>
        public ArgumentRealData(double? value) : base(value)
        {
        }
    }

    /// <summary>
    /// An integer scalar.
    /// </summary>
    public class ArgumentIntData : ArgumentScalarData
    {
        /// <summary>
        /// Creates an integer scalar.
        /// </summary>
        public ArgumentIntData(int? value) : base(value)
        {
        }
    }

    /// <summary>
    /// A text scalar.
    /// </summary>
    public class ArgumentStringData : ArgumentScalarData
    {
        /// <summary>
        /// Creates a text scalar.
        /// </summary>
        public ArgumentStringData(string value) : base(value)
        {
        }
    }

    /// <summary>
    /// A logical scalar.
    /// </summary>
    public class ArgumentLogicalData : ArgumentScalarData
    {
        /// <summary>
        /// Creates a logical scalar.
        /// </summary>
        public ArgumentLogicalData(bool value) : base(value)
        {
        }
    }

    /// <summary>
    /// A text scalar, or the default text when the value is null.
    /// </summary>
    public class ArgumentStringDataOrDefault : ArgumentStringData
    {
        private readonly string _default;

        /// <summary>
        /// Creates this value, or the default when the value is null.
        /// </summary>
        public ArgumentStringDataOrDefault(string value, string defaultValue) : base(value)
        {
            _default = defaultValue;
        }

        /// <summary>
        /// The text, or the default when the value is null.
        /// </summary>
        public override string sVal
        {
            // Only a null value takes the default; an empty string is kept as it is.
            get { return ScalarValue == null ? _default : base.sVal; }
        }
    }

    /// <summary>
    /// A real scalar, or the default text when the value is null.
    /// </summary>
    public class ArgumentRealDataOrDefault : ArgumentRealData
    {
        private readonly string _default;

        /// <summary>
        /// Creates this value, or the default when the value is null.
        /// </summary>
        public ArgumentRealDataOrDefault(double? value, string defaultValue) : base(value)
        {
            _default = defaultValue;
        }

        /// <summary>
        /// The number as text, or the default when the value is null.
        /// </summary>
        public override string sVal
        {
            // A double? without a value boxes to null, so the default replaces exactly a missing
            // number.
            get { return ScalarValue == null ? _default : base.sVal; }
        }
    }
}
