/*
 * Builds a small in-memory case: a top with two components, and a flowsheet of two blocks joined
 * by one stream. It fills that stream's MIXED substream from an XML state string and prints the
 * stream's resolved properties. It then runs two converters and prints their text results. Each
 * converter is found by reflection, matching the [Guid] on its class, and is created fresh for
 * each call.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.DataModel;
using BelneLia.Adb.Interfaces;

namespace BelneLia.Adb.Example
{
    /// <summary>
    /// Does the host's part: builds a small case, resolves a stream, and calls two converters
    /// found by the [Guid] on their class.
    /// </summary>
    public static class Program
    {
        private const string State =
            "<State><Temperature v=\"350.5\"/><MassFlow v=\"12.5\"/><MolecularWeight v=\"18.015\"/><FlowBasis v=\"2\"/>"
            + "<MoleFractions><C id=\"WATER\" v=\"0.6\" VP=\"0.9\"/><C id=\"METHANE\" v=\"0.4\" VP=\"0.1\"/></MoleFractions>"
            + "<DutyProfile id=\"300\" v=\"1000\"/></State>";

        public static void Main()
        {
            // Printed numbers then use '.' as the decimal separator, whatever the machine's
            // culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            // The case: top, top record with its components, flowsheet, blocks and a stream.
            var top = new AdbTop();
            // The AdbTopRecord constructor stores itself as top.TheTopRecord, which is where
            // AdbComponent.AdbConvertFromString looks for the component list.
            var topRecord = new AdbTopRecord(top) { ComponentList = new AdbComponents(top) };
            topRecord.ComponentList.Components = new AdbBaseArray<string, AdbComponent>(top, topRecord.ComponentList);
            foreach (string id in new[] { "WATER", "METHANE" })
            {
                // The array key equals the component's ID, so a lookup by ID such as "WATER" finds
                // this record.
                topRecord.ComponentList.Components.Append(id, new AdbComponent(top) { ID = id });
            }

            var fs = new AdbFlowsheet(top);
            var b1 = new AdbBlock(top);
            var b2 = new AdbBlock(top);
            var s1 = new AdbStream(top);
            fs.AddBlock(b1, "B1");
            fs.AddBlock(b2, "B2");
            fs.AddStream(s1, "S1");

            // The same connection object is both the stream's Source and B1's outlet entry, so
            // DisconnectOutlet can find it by its Stream and clear Source.
            s1.Source = new AdbConnection(top) { Stream = s1, Block = b1 };
            b1.Outlets = new AdbBaseArray<string, AdbConnection>(top, b1);
            b1.Outlets.Append("P(OUT)", s1.Source);
            s1.Destination = new AdbConnection(top) { Stream = s1, Block = b2 };
            b2.Inlets = new AdbBaseArray<string, AdbConnection>(top, b2);
            b2.Inlets.Append("F(IN)", s1.Destination);

            var mixed = new AdbSubstream(top);
            // ArrayAppend reads the array from the field and calls Append on it, so the array must
            // exist first; a null field would throw.
            s1.Substreams = new AdbBaseArray<string, AdbSubstream>(top, s1);
            s1.ArrayAppend(AdbStream.SubstreamsIdent, "MIXED", mixed);
            mixed.SetStateVariables(State, topRecord.ComponentList);
            top.Populated();

            Console.WriteLine("S1 temperature: " + s1.GetResolvedTemperature());
            Console.WriteLine("S1 mass flow:   " + s1.GetResolvedMassFlow());
            Console.WriteLine("S1 molar flow:  " + s1.GetResolvedMolarFlow());
            Console.WriteLine("S1 phase:       " + s1.GetPhaseString());

            // The converters, found by the [Guid] on their class.
            IArgumentData[] designation = FindConverter("44aa6e84-6901-4885-917e-34a4fcc47e59")
                .Convert(new IArgumentData[] { new ArgumentIntData(10) });
            Console.WriteLine("API designation of code 10: " + designation[0].sVal);

            IArgumentData[] valve = FindConverter("31c992e6-59ab-4edd-9d0d-32982942704f")
                .Convert(new IArgumentData[] { new ArgumentRealData(0.0381), new ArgumentIntData(3), new ArgumentRealData(0.0762) });
            Console.WriteLine("Valve designation: " + valve[0].sVal);
        }

        private static ConverterImplementation FindConverter(string guid)
        {
            // Single throws unless exactly one type matches; parsing both sides compares the Guids
            // by value rather than by text case or format.
            Type type = typeof(ConverterBase).Assembly.GetTypes().Single(t =>
                typeof(ConverterImplementation).IsAssignableFrom(t)
                && t.GetCustomAttribute<GuidAttribute>() != null
                && Guid.Parse(t.GetCustomAttribute<GuidAttribute>().Value) == Guid.Parse(guid));
            // This needs a public parameterless constructor on the converter class.
            return (ConverterImplementation)Activator.CreateInstance(type);
        }
    }
}
