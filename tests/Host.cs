using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.DataModel;
using BelneLia.Adb.Interfaces;

namespace BelneLia.Adb.DataModel.Tests
{
    /// <summary>
    /// The host's part in the tests: finds converters by their [Guid], builds argument data and cases.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// The converter whose class carries guid, as the data-mapping host finds it.
        /// </summary>
        public static ConverterImplementation Converter(string guid)
        {
            // Single throws when no converter or more than one carries the guid. Both sides are
            // parsed, so case and brace form don't matter, and types without [Guid] are filtered
            // out before parsing.
            Type type = typeof(ConverterBase).Assembly.GetTypes().Single(t =>
                typeof(ConverterImplementation).IsAssignableFrom(t)
                && t.GetCustomAttribute<GuidAttribute>() != null
                && Guid.Parse(t.GetCustomAttribute<GuidAttribute>().Value) == Guid.Parse(guid));
            // This needs a public parameterless constructor, and every call builds a fresh
            // converter.
            return (ConverterImplementation)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Convert through the converter of guid.
        /// </summary>
        public static IArgumentData[] Convert(string guid, params IArgumentData[] leftArgs)
        {
            return Converter(guid).Convert(leftArgs);
        }

        /// <summary>
        /// ConvertBack through the converter of guid.
        /// </summary>
        public static IArgumentData[] ConvertBack(string guid, params IArgumentData[] rightArgs)
        {
            return Converter(guid).ConvertBack(rightArgs);
        }

        /// <summary>
        /// A scalar of value, or value itself when it is argument data; null stays null.
        /// </summary>
        public static IArgumentData S(object value)
        {
            // The conditional binds looser than ??, so non-null argument data is passed through as
            // is rather than wrapped.
            return value == null ? null : value as IArgumentData ?? new ArgumentScalarData(value);
        }

        /// <summary>
        /// An array without ids; a null item is a slot never set.
        /// </summary>
        public static ArgumentArrayData A(params object[] items)
        {
            var array = new ArgumentArrayData(items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                array.SetValue(i, S(items[i]));
            }
            return array;
        }

        /// <summary>
        /// An array of (id, value) pairs given one after the other.
        /// </summary>
        public static ArgumentArrayData Ids(params object[] idsAndValues)
        {
            // Integer division drops an unpaired last item: five items give two slots.
            var array = new ArgumentArrayData(idsAndValues.Length / 2);
            for (int i = 0; i < array.Length; i++)
            {
                // An id that isn't a string throws InvalidCastException; a null id passes the
                // cast.
                array.SetIdAndValue(i, (string)idsAndValues[2 * i], S(idsAndValues[2 * i + 1]));
            }
            return array;
        }

        /// <summary>
        /// The slots of an array as "id:value" texts (sVal; nested arrays in brackets), to compare in one go.
        /// </summary>
        public static string Show(IArgumentData data)
        {
            if (data == null)
            {
                return "<unset>";
            }
            if (data.IsScalar)
            {
                // A scalar with a null sVal shows as "null", distinct from "<unset>" for a slot
                // never set.
                return data.sVal ?? "null";
            }
            // A null key gets no "id:" prefix, so an array from A shows as, for example, "[1,
            // <unset>]".
            return "[" + string.Join(", ", data.IdValues.Select(p => (p.Key == null ? "" : p.Key + ":") + Show(p.Value))) + "]";
        }

        /// <summary>
        /// A top with its top record and the components WATER and METHANE.
        /// </summary>
        public static AdbTop NewTop()
        {
            var top = new AdbTop();
            var topRecord = new AdbTopRecord(top);
            topRecord.ComponentList = new AdbComponents(top);
            topRecord.ComponentList.Components = new AdbBaseArray<string, AdbComponent>(top, topRecord.ComponentList);
            foreach (string id in new[] { "WATER", "METHANE" })
            {
                topRecord.ComponentList.Components.Append(id, new AdbComponent(top) { ID = id });
            }
            return top;
        }

        /// <summary>
        /// The component id of top.
        /// </summary>
        public static AdbComponent Component(AdbTop top, string id)
        {
            return AdbComponent.AdbConvertFromString(top, id);
        }

        /// <summary>
        /// A sub-flowsheet "Simulation" of block.
        /// </summary>
        public static AdbFlowsheet AddSubFlowsheet(AdbBlock block)
        {
            var sub = new AdbFlowsheet(block.Top) { ParentBlock = block };
            // This replaces any earlier SubFlowsheets, so a second call leaves only the newest
            // "Simulation".
            block.SubFlowsheets = new AdbBaseArray<string, AdbFlowsheet>(block.Top, block);
            block.SubFlowsheets.Append("Simulation", sub);
            return sub;
        }

        /// <summary>
        /// Connects stream s from the outlet of source to the inlet of destination (either may be null).
        /// </summary>
        public static void Connect(AdbStream s, AdbBlock source, AdbBlock destination)
        {
            if (source != null)
            {
                s.Source = new AdbConnection(s.Top) { Stream = s, Block = source };
                // Existing outlets are kept, so several streams can leave one block.
                source.Outlets = source.Outlets ?? new AdbBaseArray<string, AdbConnection>(s.Top, source);
                source.Outlets.Append(s.ID, s.Source);
            }
            if (destination != null)
            {
                s.Destination = new AdbConnection(s.Top) { Stream = s, Block = destination };
                destination.Inlets = destination.Inlets ?? new AdbBaseArray<string, AdbConnection>(s.Top, destination);
                destination.Inlets.Append(s.ID, s.Destination);
            }
        }
        /// <summary>
        /// The keys of an array, comma separated.
        /// </summary>
        public static string Keys<TKey, TValue>(AdbBaseArray<TKey, TValue> array)
        {
            // Keys are listed in location order.
            return string.Join(",", Enumerable.Range(0, array.Length).Select(i => array.IDAtLocation(i)));
        }
    }
}
