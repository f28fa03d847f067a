using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace BelneLia.Adb.CsLayer
{
    /// <summary>
    /// A record owned by a top, whose fields and methods the host reaches by their idents.
    /// </summary>
    public class AdbBase : AdbBaseRecord
    {
        private const BindingFlags InstanceFields = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        [ThreadStatic]
        private static HashSet<AdbBase> _purgeVisited;

        /// <summary>
        /// The top that owns this record.
        /// </summary>
        protected AdbTop _top;

        /// <summary>
        /// Exempts the record from a purge (see AdbTop.ExemptFlowsheetObjects).
        /// </summary>
        public bool Reachable;

        /// <summary>
        /// The output mask the record was created for (2: read from an output file).
        /// </summary>
        public int CreatedForOutput;

        /// <summary>
        /// The number of the record's last change.
        /// </summary>
        public long LastChangeNumber;

        /// <summary>
        /// Creates a record not owned by a top.
        /// </summary>
        public AdbBase() : this(null, null)
        {
        }

        /// <summary>
        /// Creates a record owned by top.
        /// </summary>
        public AdbBase(AdbTop top) : this(top, null)
        {
        }

        /// <summary>
        /// Creates a record owned by top, with the Guid existingGuid or a new one.
        /// </summary>
        public AdbBase(AdbTop top, Guid? existingGuid)
        {
            MyGuid = existingGuid ?? Guid.NewGuid();
            _top = top;
            if (top != null)
            {
                top.RecordMap.Add(this);
            }
        }

        /// <summary>
        /// The top that owns this record.
        /// </summary>
        public AdbTop Top
        {
            get { return _top; }
        }

        /// <summary>
        /// True for the records a block and stream purge passes by.
        /// </summary>
        public virtual bool ExemptFromBlockStreamPurge
        {
            get { return false; }
        }

        /// <summary>
        /// Releases what the record holds; the base holds nothing.
        /// </summary>
        public virtual void CleanUp()
        {
        }

        /// <summary>
        /// Writes the record's rows; the base has none.
        /// </summary>
        public virtual void Write(StreamWriter sw, AdbGuidCache guidCache, StreamWriter swreadable)
        {
        }

        /// <summary>
        /// Reads the record's rows; the base has none.
        /// </summary>
        public virtual void Read(XmlReader reader, AdbGuidCache guidCache, long changeNumber = -1)
        {
        }

        /// <summary>
        /// Numbers a change of the record.
        /// </summary>
        public void SetNewChange()
        {
            if (_top != null)
            {
                LastChangeNumber = _top.NextChangeNumber++;
            }
        }

        /// <summary>
        /// Sets the field of ident to value, then calls its OnSet method.
        /// </summary>
        public void SetScalarValue(string ident, object value)
        {
            FieldInfo field = FindField(GetType(), ident);
            field.SetValue(this, ConvertTo(value, field.FieldType));
            AdbFieldIdentAttribute attribute = field.GetCustomAttribute<AdbFieldIdentAttribute>();
            if (attribute != null && attribute.OnSet != null)
            {
                GetType().GetMethod(attribute.OnSet).Invoke(this, null);
            }
            SetNewChange();
        }

        /// <summary>
        /// Appends (key, value) to the array held in the field of ident.
        /// </summary>
        public void ArrayAppend(string ident, object key, object value)
        {
            CallArray(ident, "Append", key, value);
        }

        /// <summary>
        /// Removes the item at index of the array held in the field of ident.
        /// </summary>
        public void ArrayRemoveAtLocation(string ident, int index)
        {
            CallArray(ident, "RemoveAtLocation", index);
        }

        /// <summary>
        /// Puts array in the field of ident.
        /// </summary>
        public void SetActualArray(string ident, object array)
        {
            SetScalarValue(ident, array);
        }

        /// <summary>
        /// Walks identPath from this record: each ident names a field (go to its value, or hand
        /// the call to the field's ArrayOverride) or, last, a method called with args.
        /// </summary>
        public object ExecutePath(object[] identPath, object[] args)
        {
            object current = this;
            for (int i = 0; i < identPath.Length && current != null; i++)
            {
                string ident = identPath[i].ToString();
                FieldInfo field = FindField(current.GetType(), ident);
                if (field == null)
                {
                    return InvokeMethod(current, ident, args);
                }
                AdbFieldIdentAttribute attribute = field.GetCustomAttribute<AdbFieldIdentAttribute>();
                string overrideName = attribute != null && attribute.ArrayOverride != null ? attribute.ArrayOverride : "override" + field.Name;
                FieldInfo overrideField = current.GetType().GetField(overrideName, InstanceFields);
                IAdbBaseObject arrayOverride = overrideField == null ? null : overrideField.GetValue(current) as IAdbBaseObject;
                if (arrayOverride != null)
                {
                    return arrayOverride.ExecuteMethod(identPath, i + 1, args);
                }
                current = field.GetValue(current);
            }
            return current;
        }

        /// <summary>
        /// Deletes the output held in the record's own sub-records: every record of its fields and
        /// arrays that is not Reachable and not yet visited in this purge.
        /// </summary>
        public virtual bool DeleteAllOutput(int mask = 0x3)
        {
            bool startsPurge = _purgeVisited == null;
            if (startsPurge)
            {
                _purgeVisited = new HashSet<AdbBase>();
            }
            try
            {
                _purgeVisited.Add(this);
                foreach (FieldInfo field in GetType().GetFields(InstanceFields))
                {
                    object value = field.GetValue(this);
                    bool isArray = field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(AdbBaseArray<,>);
                    IEnumerable items = value is AdbBase ? new object[] { value } : isArray ? (IEnumerable)value : null;
                    if (items == null)
                    {
                        continue;
                    }
                    foreach (object item in items)
                    {
                        AdbBase record = item as AdbBase;
                        if (record != null && !record.Reachable && !_purgeVisited.Contains(record))
                        {
                            record.DeleteAllOutput(mask);
                        }
                    }
                }
            }
            finally
            {
                if (startsPurge)
                {
                    _purgeVisited = null;
                }
            }
            return true;
        }

        private void CallArray(string ident, string method, params object[] args)
        {
            object array = FindField(GetType(), ident).GetValue(this);
            array.GetType().GetMethod(method).Invoke(array, args);
            SetNewChange();
        }

        private static object InvokeMethod(object target, string ident, object[] args)
        {
            foreach (MethodInfo method in target.GetType().GetMethods())
            {
                AdbMethodIdentAttribute attribute = method.GetCustomAttribute<AdbMethodIdentAttribute>();
                if (attribute != null && String.Equals(attribute.Ident, ident, StringComparison.OrdinalIgnoreCase))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    object[] callArgs = new object[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        callArgs[i] = ConvertTo(args[i], parameters[i].ParameterType);
                    }
                    return method.Invoke(target, callArgs);
                }
            }
            return null;
        }

        /// <summary>
        /// The field of ident: its [AdbFieldIdent], or else the const string FieldNameIdent beside it.
        /// </summary>
        private static FieldInfo FindField(Type type, string ident)
        {
            foreach (FieldInfo field in type.GetFields(InstanceFields))
            {
                AdbFieldIdentAttribute attribute = field.GetCustomAttribute<AdbFieldIdentAttribute>();
                FieldInfo constant = type.GetField(field.Name + "Ident", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                string fieldIdent = attribute != null ? attribute.Ident : constant == null ? null : constant.GetValue(null) as string;
                if (String.Equals(fieldIdent, ident, StringComparison.OrdinalIgnoreCase))
                {
                    return field;
                }
            }
            return null;
        }

        private static object ConvertTo(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || target.IsInstanceOfType(value))
            {
                return value;
            }
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
